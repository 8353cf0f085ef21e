using UnityEngine;

// The winner screen, the millions safe and the hand-scoring workbench.
public static partial class Scenes
{
	// The bank poured out as chips on " Deck" once pauseTime has passed.
	static void BuildWinner()
	{
		WinnerScript winner = Make<WinnerScript>("Winner", Vector3.zero);
		winner.loserGraphics = Picture("LoserGraphics", 0, 0, 1024, 768).gameObject;
		winner.pauseTime = 1f;
		Stack(" Deck", new Vector3(0f, -2f, 10f), ChipPrefab());
	}

	// The safe door swings open, then money drops at dropTransform and the total counts up.
	static void BuildMillions()
	{
		SafeDoorForMillions door = Solid("SafeDoor", new Vector3(0f, 0f, 10f), new Vector3(4f, 6f, 0.5f)).AddComponent<SafeDoorForMillions>();
		door.displayText = Text("MillionsAmount", new Vector3(0f, 4f, 10f));
		door.money = Prefab(Solid("Money", Vector3.zero, new Vector3(1f, 0.5f, 0.1f)));
		door.dropTransform = Make("MoneyDrop", new Vector3(0f, 5f, 8f)).transform;
	}

	// Cards typed into "CommandString" are scored into "ScoreString"; Reset clears them and the squares.
	static void BuildScoring()
	{
		GuiText("CommandString");
		GuiText("ScoreString");
		NewCardScoring scoring = Make<NewCardScoring>(" Deck", Vector3.zero);
		Picture("Score", 100, 100, 120, 40).gameObject.AddComponent<ScoreGUIObjectClick>().cardScoreThing = scoring;
		Picture("Reset", 260, 100, 120, 40).gameObject.AddComponent<ResetGUIObjectClick>();
		for (int i = 0; i < 7; i++) Picture("Square" + (i + 1), 100 + 60 * i, 300, 50, 50).tag = "Respawn";
	}
}
