using UnityEngine;

// The main menu (level 0) and the registration screen. 3D buttons sit where the camera's rays meet them
// (world x, y = screen pixels); OnTouchDown on the camera sends them xMouseDown / xMouseUp.
public static partial class Scenes
{
	static void BuildMenu()
	{
		GameObject rig = Make<Camera>("Main Camera", new Vector3(512f, 2f, -10f)).gameObject;
		rig.AddComponent<OnTouchDown>();
		Elevator elevator = rig.AddComponent<Elevator>();
		elevator.rotateSpeed = 5f;
		elevator.letKeyboardOverride = true;

		Make<StartingBank>("StartingBank", Vector3.zero);
		// The safe door and the chest swing open, then show the bank in their GUITexts (the door raises a bank
		// under 500 to 500 as it starts).
		Make<SafeDoor>("SafeDoor", new Vector3(120f, 600f, 20f)).dollarAmount = GuiText("SafeDoorAmount");
		Make<OpenChest>("OpenChest", new Vector3(900f, 600f, 20f)).dollarAmount = GuiText("ChestAmount");

		Material notEnoughMoney = new Material { name = "NotEnoughMoney" };
		NemesisPrep cheap = Solid("CheapTable", new Vector3(300f, 400f, 10f), new Vector3(200f, 120f, 1f)).AddComponent<NemesisPrep>();
		cheap.myLevelName = "Table4";
		cheap.smallBet = 5;
		cheap.bigBet = 10;
		cheap.tableBanks = 500;
		cheap.notEnoughMoneyMaterial = notEnoughMoney;
		Solid("HighTable", new Vector3(724f, 400f, 10f), new Vector3(200f, 120f, 1f)).AddComponent<NemesisPrep>().notEnoughMoneyMaterial = notEnoughMoney;

		Picture("Rejoin", 412, 130, 200, 60).gameObject.AddComponent<RejoinLevel>();
		Picture("Quit", 412, 40, 200, 60).gameObject.AddComponent<Quit>();

		// Decor, and the options panel that the options button shows and hides.
		Oscillate floater = Make<Oscillate>("Floater", new Vector3(512f, 500f, 30f));
		floater.isSpecial = true; // bobs about its offset height, 500
		floater.valueRange = 20f;
		Make("Drifter", new Vector3(0f, 300f, 30f)).AddComponent<OscillateLeftRight>().valueRange = 50f;
		Spinner spinner = Make<Spinner>("SpinningChip", new Vector3(512f, 250f, 30f));
		spinner.rotateSpeed = 30f;
		spinner.autoRotate = 1f;
		GameObject water = Make("Water", new Vector3(512f, -100f, 40f));
		water.AddComponent<Renderer>(); // its material's offset scrolls
		water.AddComponent<Water>();
		Make<GUIAutoFitScreen>("Logo", new Vector3(0f, 700f, 30f));
		GameObject options = Solid("Options", new Vector3(512f, 384f, 5f), new Vector3(400f, 300f, 1f));
		options.SetActive(false);
		Solid("OptionsButton", new Vector3(960f, 60f, 10f), new Vector3(80f, 40f, 1f)).AddComponent<GUIActivate>().targetThing = options;
		GUITexture splash = Picture("Splash", 0, 0, 1024, 768);
		splash.transform.position = new Vector3(0f, 0f, 1f); // drawn over the other GUI elements
		splash.gameObject.AddComponent<FadeOut>();
	}

	// A text area and a Register button, drawn by Register.OnGUI.
	static void BuildRegister()
	{
		Make<Register>("RegisterScreen", Vector3.zero);
	}
}
