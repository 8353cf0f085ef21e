/*
 * Builds the blackjack scene with the Scenes helpers and stores each object it makes in a field of
 * the one blackjackengine it creates. Each of the six buttons gets its own button script whose
 * engine field points back at that engine. Ten player and ten dealer card places are laid out in
 * two rows. The seven chip buttons all start at one local height under a scaled-down "Chips"
 * parent, and three ChipStacks share one chip prefab. The cheat object sends its messages only to
 * the engine's object, and the store object is created inactive.
 */
using UnityEngine;

// The blackjack table: the engine with its buttons, the seven betting chips, ten card places per hand,
// the score texts, the chip stacks and the cheat button. The camera's OnTouchDown casts the rays that
// send the buttons and chips xMouseDown.
public static partial class Scenes
{
	static void BuildBlackjack()
	{
		Make<Camera>("Main Camera", new Vector3(0f, 0f, -10f)).gameObject.AddComponent<OnTouchDown>();
		Make(" Deck", new Vector3(-8f, 5f, 0f));
		// The engine exists before any field is set, so every later step assigns into this one
		// instance.
		blackjackengine engine = Make<blackjackengine>("Blackjack", Vector3.zero);

		// The buttons sit 3 units apart along x, from Hit at -6 to Deal at 9.
		engine.HitButton = BlackjackButton("Hit", -6f);
		engine.HitButton.AddComponent<hitButtonScript>().engine = engine;
		engine.StandButton = BlackjackButton("Stand", -3f);
		engine.StandButton.AddComponent<standButtonScript>().engine = engine;
		engine.DoubleButton = BlackjackButton("Double", 0f);
		engine.DoubleButton.AddComponent<doubleButtonScript>().engine = engine;
		engine.SplitButton = BlackjackButton("Split", 3f);
		engine.SplitButton.AddComponent<splitButtonScript>().engine = engine;
		engine.DoneButton = BlackjackButton("Done", 6f);
		engine.DoneButton.AddComponent<doneButtonScript>().engine = engine;
		engine.DealButton = BlackjackButton("Deal", 9f);
		engine.DealButton.AddComponent<dealButtonScript>().engine = engine;

		engine.playerCardObjects = new PlayingCard[10];
		engine.dealerCardObjects = new PlayingCard[10];
		for (int i = 0; i < 10; i++)
		{
			// Place i is at x = -4 + 1.2i, so place 0 is at -4 and place 9 at 6.8. The player's
			// row is at y -3 and the dealer's at y 3.
			engine.playerCardObjects[i] = Card("PlayerCard" + i, new Vector3(-4f + 1.2f * i, -3f, 0f));
			engine.dealerCardObjects[i] = Card("DealerCard" + i, new Vector3(-4f + 1.2f * i, 3f, 0f));
		}

		// The betting chips slide along their row in the local units of "chips" (70 apart).
		engine.chips = Make("Chips", new Vector3(11f, 0f, 0f));
		// At scale 0.01 the 70-unit local spacing becomes 0.7 world units, and the row's range
		// from 300 down to -1200 spans 15 world units.
		engine.chips.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		engine.TopOfChipRow = 300f;
		engine.BottomOfChipRow = -1200f;
		chipButtonScript[] row = new chipButtonScript[7];
		// amounts[i] names chip i and sets its amount. The order matches the Chip1 to Chip100000
		// fields assigned below.
		int[] amounts = { 1, 5, 25, 100, 1000, 10000, 100000 };
		for (int i = 0; i < 7; i++)
		{
			// The 60-unit local size gives a chip 0.6 world units across under the scaled parent.
			GameObject chip = Solid("Chip" + amounts[i], Vector3.zero, new Vector3(60f, 60f, 10f), engine.chips);
			// Solid placed the chip at the world origin, so this line moves every chip to the
			// bottom of the row.
			chip.transform.localPosition = new Vector3(0f, engine.BottomOfChipRow, 0f);
			row[i] = chip.AddComponent<chipButtonScript>();
			row[i].amount = amounts[i];
			row[i].isControl = true;
		}
		engine.Chip1 = row[0]; engine.Chip5 = row[1]; engine.Chip25 = row[2]; engine.Chip100 = row[3];
		engine.Chip1000 = row[4]; engine.Chip10000 = row[5]; engine.Chip100000 = row[6];
		engine.ChipLight = Make("ChipLight", new Vector3(11f, 1f, 1f));

		engine.balanceText = Text("Balance", new Vector3(-8f, -7.5f, 0f));
		engine.dealerScoreTextMesh = Text("DealerScore", new Vector3(-6f, 3f, 0f));
		engine.playerScoreTextMesh = Text("PlayerScore", new Vector3(-6f, -3f, 0f));
		engine.masterScoreTextMesh = Text("Message", new Vector3(0f, 0f, 0f));

		// One template serves all three stacks.
		GameObject chipPrefab = ChipPrefab();
		engine.potStack = Stack("PotStack", new Vector3(0f, -1f, 0f), chipPrefab);
		engine.winnerStack = Stack("WinnerStack", new Vector3(2f, -1f, 0f), chipPrefab);
		engine.blackJackStack = Stack("BlackJackStack", new Vector3(4f, -1f, 0f), chipPrefab);
		engine.chipAttractor = Make<CardAttractor>("ChipAttractor", new Vector3(0f, 1f, 0f));
		engine.dink = Sound("Dink");

		GameObject cheat = Solid("Cheat", new Vector3(-8f, 0f, 0f), new Vector3(2f, 1f, 0.1f));
		cheat.AddComponent<SendMessageToMultiple>().brain = new[] { engine.gameObject };
		engine.cheatButton = cheat;
		engine.store = Make("Store", new Vector3(0f, 0f, -1f));
		engine.store.SetActive(false);
	}

	// A 3D button under the table's message line; its Renderer is opaque, as doneButtonScript wants.
	static GameObject BlackjackButton(string name, float x)
	{
		// Every button is 2 by 1 by 0.1, at y -6.5 and z 0.
		return Solid(name, new Vector3(x, -6.5f, 0f), new Vector3(2f, 1f, 0.1f));
	}
}
