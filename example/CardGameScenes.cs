using UnityEngine;

// Pairs and Fours, the card-memory games: the camera carries the distributor, which casts its own rays
// at the 52 cards tagged "Card" (card i of FindGameObjectsWithTag shows letter i of its shuffled deck).
public static partial class Scenes
{
	// What both distributors take in their inspector fields.
	sealed class MemoryTable
	{
		public GameObject camera, pickACard, nicelyDone, soClose, returnToMainMenu;
		public GUIText countDown;
		public ChipStack stack;
	}

	static void BuildPairs()
	{
		MemoryTable t = BuildMemoryTable();
		PairsCardDistributor d = t.camera.AddComponent<PairsCardDistributor>();
		d.countDown = t.countDown;
		d.pickACard = t.pickACard;
		d.nicelyDone = t.nicelyDone;
		d.soClose = t.soClose;
		d.returnToMainMenu = t.returnToMainMenu;
		d.stack = t.stack;
	}

	static void BuildFours()
	{
		MemoryTable t = BuildMemoryTable();
		FoursCardDistributor d = t.camera.AddComponent<FoursCardDistributor>();
		d.countDown = t.countDown;
		d.pickACard = t.pickACard;
		d.nicelyDone = t.nicelyDone;
		d.soClose = t.soClose;
		d.returnToMainMenu = t.returnToMainMenu;
		d.stack = t.stack;
	}

	static MemoryTable BuildMemoryTable()
	{
		MemoryTable t = new MemoryTable();
		// The camera looks along +z at the cards, laid out 13 by 4 in the x-y plane ("Card0".."Card51").
		t.camera = MakeCamera("Main Camera", new Vector3(0f, 0f, -10f)).gameObject;
		Make(" Deck", new Vector3(0f, 12f, 0f)); // above the cards, where they wait and where matched ones go
		for (int i = 0; i < 52; i++)
			Card("Card" + i, new Vector3((i % 13 - 6) * 3f, (i / 13 - 1.5f) * 4f, 0f), null, "Card");
		t.countDown = GuiText("CountDown");
		t.pickACard = Picture("PickACard", 312, 690, 400, 60).gameObject;
		t.nicelyDone = Picture("NicelyDone", 312, 334, 400, 100).gameObject;
		t.soClose = Picture("SoClose", 312, 334, 400, 100).gameObject;
		t.returnToMainMenu = Picture("ReturnToMainMenu", 20, 20, 200, 60).gameObject;
		t.stack = Stack("PrizeStack", new Vector3(24f, -4f, 0f), ChipPrefab());
		Sound("Winner");
		Picture("Pause", 904, 688, 100, 60).gameObject.AddComponent<PauseExtraGame>().thingToPause = t.camera;
		return t;
	}
}
