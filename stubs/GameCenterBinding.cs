// Stand-in for the iOS Game Center plug-in: no network here; it keeps what is reported and prints it.
using System.Collections.Generic;

public static class GameCenterBinding
{
	public static readonly Dictionary<string, float> achievements = new Dictionary<string, float>();
	public static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

	public static void reportAchievement(string identifier, float percentComplete)
	{
		achievements[identifier] = percentComplete;
		UnityEngine.Host.Print("[gamecenter] achievement " + identifier + " " + percentComplete + "%");
	}

	public static void reportScore(int score, string leaderboardId)
	{
		scores[leaderboardId] = score;
		UnityEngine.Host.Print("[gamecenter] score " + score + " on " + leaderboardId);
	}
}
