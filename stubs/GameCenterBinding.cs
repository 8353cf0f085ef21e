// Stand-in for the iOS Game Center plug-in: no network here; it prints what is reported.

public static class GameCenterBinding
{
	public static void reportAchievement(string identifier, float percentComplete)
	{
		UnityEngine.Host.Print("[gamecenter] achievement " + identifier + " " + percentComplete + "%");
	}

	public static void reportScore(int score, string leaderboardId)
	{
		UnityEngine.Host.Print("[gamecenter] score " + score + " on " + leaderboardId);
	}
}
