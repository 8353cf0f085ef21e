using System;
using UnityEngine;

// Pairs and Fours, the card-memory games: the camera carries the distributor, which casts its own rays
// at the 52 cards tagged "Card" (card i of FindGameObjectsWithTag shows letter i of its shuffled deck).
public static partial class Scenes
{
	static void BuildPairs() { BuildMemoryTable(camera => camera.AddComponent<PairsCardDistributor>()); }

	static void BuildFours() { BuildMemoryTable(camera => camera.AddComponent<FoursCardDistributor>()); }

	// Both distributors take the same inspector fields.
	static void BuildMemoryTable(Func<GameObject, Component> addDistributor)
	{
		// The camera looks along +z at the cards, laid out 13 by 4 in the x-y plane ("Card0".."Card51").
		GameObject camera = Make<Camera>("Main Camera", new Vector3(0f, 0f, -10f)).gameObject;
		Make(" Deck", new Vector3(0f, 12f, 0f)); // above the cards, where they wait and where matched ones go
		for (int i = 0; i < 52; i++)
			Card("Card" + i, new Vector3((i % 13 - 6) * 3f, (i / 13 - 1.5f) * 4f, 0f), null, "Card");
		dynamic d = addDistributor(camera);
		d.countDown = GuiText("CountDown");
		d.pickACard = Picture("PickACard", 312, 690, 400, 60).gameObject;
		d.nicelyDone = Picture("NicelyDone", 312, 334, 400, 100).gameObject;
		d.soClose = Picture("SoClose", 312, 334, 400, 100).gameObject;
		d.returnToMainMenu = Picture("ReturnToMainMenu", 20, 20, 200, 60).gameObject;
		d.stack = Stack("PrizeStack", new Vector3(24f, -4f, 0f), ChipPrefab());
		Sound("Winner");
		Picture("Pause", 904, 688, 100, 60).gameObject.AddComponent<PauseExtraGame>().thingToPause = camera;
	}
}
