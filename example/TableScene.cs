using UnityEngine;

// The Hold'em table (Table4, Table13): the Server on "Brain", six seats (the player in requested seat 2,
// bots in 0, 1, 3, 4, 5, the nemesis with the mascot in 5), four pots, the board, buck and spotlight,
// the player's buttons and raise slider, cheat use and purchase, Pause, and the prefabs the table copies.
// The camera's OnTouchDown casts the rays that send the 3D buttons xMouseDown / xMouseUp.
// CardBrain is the same table plus the debugging brain over its seats.
public static partial class Scenes
{
	/// <summary>
	/// Builds the Hold'em scene and returns its Server, so BuildCardBrain can reuse the table and
	/// wire a CardBrain to its seats, spotlight, buck and first pot. HoldemTable makes the shared
	/// pieces first because later steps need them. These are the sounds, the " Deck" scorer, the
	/// chip prefab, the poof and winner-circle prefabs and the Simon animator: each bot seat finds
	/// "KnockKnock" by name, and every pot and seat stack copies the one chip prefab. One loop
	/// builds seats 0 to 5 from a table of places. Only seat 2 then gets the hand score, button
	/// groups, raise slider, cheat and backdrops, and its buttons message that seat.
	/// </summary>
	static void BuildCardBrain()
	{
		// The debug brain is always built on Table4, so it sees the cheap table's bot stacks and
		// bets.
		Server server = HoldemTable("Table4");
		CardBrain brain = Make<CardBrain>("CardBrain", Vector3.zero);
		// players keeps the order of seatAvatarOne to Six, which are seats 0 to 5.
		// clientHandleCommand indexes it by seat number, so players[i] must be seat i.
		brain.players = new[] { server.seatAvatarOne, server.seatAvatarTwo, server.seatAvatarThree,
			server.seatAvatarFour, server.seatAvatarFive, server.seatAvatarSix };
		brain.seatAvatarOne = server.seatAvatarOne; brain.seatAvatarTwo = server.seatAvatarTwo;
		brain.seatAvatarThree = server.seatAvatarThree; brain.seatAvatarFour = server.seatAvatarFour;
		brain.seatAvatarFive = server.seatAvatarFive; brain.seatAvatarSix = server.seatAvatarSix;
		brain.spotlight = server.spotlight;
		brain.buck = server.buck.gameObject;
		// The brain is given only the main pot, ThePot.
		brain.potAvatar = server.potAvatars[0];
	}

	// Table13 is the 10000 table, Table4 the cheap one: the bots' stacks and base bets follow them
	// (the player's base bet and the blinds come from the menu through PlayerPrefs).
	static Server HoldemTable(string level)
	{
		// Any level other than "Table13", Table4 included, builds the cheap table.
		bool high = level == "Table13";
		Make<Camera>("Main Camera", new Vector3(0f, 0f, -10f)).gameObject.AddComponent<OnTouchDown>();
		// The sounds must exist before the seat loop, which finds "KnockKnock" by name for each
		// bot.
		foreach (string sound in new[] { "Point", "KnockKnock", "Winner", "Poof" }) Sound(sound);
		Make(" Deck", new Vector3(9f, 7f, 0f)).AddComponent<NewCardScoring>();
		TextMesh gameInfo = Text("GameInfo", new Vector3(0f, 3.5f, 0f));
		Make<Renderer>("BankBalance", new Vector3(-8f, -5f, 0f)).gameObject.AddComponent<TextMesh>();
		// One chip template serves the four pots and both stacks of every seat.
		GameObject chip = ChipPrefab();

		Server server = Make<Server>("Brain", Vector3.zero);
		server.floor = Make<Renderer>("Floor", new Vector3(0f, 0f, 1f)).gameObject;
		server.tableRoadMaterial = new Material(); server.tableSeaMaterial = new Material(); server.tableBlackLeather = new Material();
		server.gameInfo = gameInfo;
		server.buck = Make<GoThereAndStop>("Buck", new Vector3(0f, 0f, -0.5f));
		server.buck.gameObject.AddComponent<Renderer>();
		server.spotlight = Make<GoThereAndStop>("Spotlight", new Vector3(0f, 0f, -1f)).gameObject;
		PlayingCard[] board = new PlayingCard[5];
		// Index 0 to 2 become FlopCard1 to FlopCard3, 3 becomes TurnCard and 4 RiverCard. They sit
		// at x = -2.4 + 1.2i, from -2.4 to 2.4, at y 2.5.
		for (int i = 0; i < 5; i++) board[i] = Card(i < 3 ? "FlopCard" + (i + 1) : i == 3 ? "TurnCard" : "RiverCard", new Vector3(-2.4f + 1.2f * i, 2.5f, 0f));
		server.flopCard1 = board[0]; server.flopCard2 = board[1]; server.flopCard3 = board[2]; server.turnCard = board[3]; server.riverCard = board[4];

		GameObject poof = Make<Renderer>("Poof Effect", Vector3.zero).gameObject;
		Spinner spin = poof.AddComponent<Spinner>();
		spin.assplode = true; spin.autoRotate = 1f; spin.rotateSpeed = 180f;
		// The Spinner is set up before the poof is made a prefab, so every copy spins and bursts
		// the same way.
		server.playerPoof = Prefab(poof);
		GameObject circle = WinnerCirclePrefab();

		Animation moves = Make<Animation>("Simon", new Vector3(2f, 7f, 0f));
		// Each name is registered with an empty AnimationClip, so the Animation holds a clip under
		// all six names.
		foreach (string clip in new[] { "idle", "duck", "sway", "action", "dance", "bounce" }) moves.AddClip(new AnimationClip(), clip);
		RandomSimon simon = moves.gameObject.AddComponent<RandomSimon>();

		string[] potNames = { "ThePot", "SidePot1", "SidePot2", "SidePot3" };
		server.potAvatars = new PotAvatar[4];
		for (int i = 0; i < 4; i++)
		{
			// Pot i is at x = -3 + 2i, from ThePot at -3 to SidePot3 at 3, all at y 0.5.
			Vector3 at = new Vector3(-3f + 2f * i, 0.5f, 0f);
			ChipStack stack = Stack(potNames[i], at, chip);
			stack.gameObject.AddComponent<CardAttractor>();
			PotAvatar pot = stack.gameObject.AddComponent<PotAvatar>();
			// The stats text and its backdrop are children of the pot stack, 0.6 below it. The
			// text sits 0.1 nearer the camera than the backdrop.
			pot.potStats = Text("PotStats", at + new Vector3(0f, -0.6f, -0.1f), stack.gameObject);
			pot.potStatsBackdrop = Make<Renderer>("PotStatsBackdrop", at + new Vector3(0f, -0.6f, 0f), stack.gameObject).gameObject;
			pot.simon = simon;
			server.potAvatars[i] = pot;
		}

		// places[i] is where seat i sits: seat 2, the player's, at the bottom centre (0, -4), and
		// seat 5 at the top (0, 6.5).
		Vector3[] places = { new Vector3(-8f, -1f, 0f), new Vector3(-5f, 5f, 0f), new Vector3(0f, -4f, 0f),
			new Vector3(5f, 5f, 0f), new Vector3(8f, -1f, 0f), new Vector3(0f, 6.5f, 0f) };
		SeatAvatar[] seats = new SeatAvatar[6];
		server.playerInfo = new TextMesh[6];
		for (int i = 0; i < 6; i++)
		{
			Vector3 at = places[i];
			SeatAvatar seat = Make<SeatAvatar>("Seat" + i, at);
			seat.myRequestedSeat = i;
			// Seat 2 is the player, and the other five seats are bots.
			seat.isABot = i != 2;
			seat.winnerCircle = circle;
			if (seat.isABot)
			{
				// At Table13 bots start with 50000 and bet 10000; at Table4 they start with 500
				// and bet 5. The player's seat gets neither value here.
				seat.myBalance = high ? 50000 : 500;
				seat.baseBetAmount = high ? 10000 : 5;
				seat.checkSound = GameObject.Find("KnockKnock").audio;
			}
			Card("PocketCard1", at + new Vector3(-0.7f, -0.5f, 0f), seat.gameObject);
			Card("PocketCard2", at + new Vector3(0.7f, -0.5f, 0f), seat.gameObject);
			// The seat's PotStack sits 40% of the way from the seat toward the table centre. For
			// seat 2 at (0, -4), that gives (0, -2.4).
			Stack("PotStack", Vector3.Lerp(at, Vector3.zero, 0.4f), chip, seat.gameObject);
			// The object named "CardAttractor" is a ChipStack at the seat itself, and it also
			// carries a personal CardAttractor.
			Stack("CardAttractor", at, chip, seat.gameObject).gameObject.AddComponent<CardAttractor>().isPersonal = true;
			GameObject info = Make("PlayerInfo", at + new Vector3(0f, 1.2f, 0f), seat.gameObject);
			Text("PlayerName", info.transform.position, info);
			Text("PlayerBank", info.transform.position + new Vector3(0f, -0.3f, 0f), info);
			Text("PlayerBalance", info.transform.position + new Vector3(0f, 0.3f, 0f), info);
			// The BuckLocation objects are top-level, one per seat index, 1 up and 1 right of the
			// seat.
			Make("BuckLocation" + i, at + new Vector3(1f, 1f, -0.5f));
			// The ShownHand texts are top-level too. They sit 1.8 below each seat and are stored
			// in playerInfo by seat index.
			server.playerInfo[i] = Text("ShownHand" + i, at + new Vector3(0f, -1.8f, 0f));
			seats[i] = seat;
		}
		// Only seat 5 gets the Simon animator, the same one every pot holds.
		seats[5].simon = simon;
		server.seatAvatarOne = seats[0]; server.seatAvatarTwo = seats[1]; server.seatAvatarThree = seats[2];
		server.seatAvatarFour = seats[3]; server.seatAvatarFive = seats[4]; server.seatAvatarSix = seats[5];

		SeatAvatar player = seats[2];
		GameObject me = player.gameObject;
		player.handScore = Text("HandScore", new Vector3(0f, -2.6f, 0f), me);
		// Each group is a child of the player's seat at (0, -7, -5), and its buttons become its
		// children.
		GameObject Group(string name) { return Make(name, new Vector3(0f, -7f, -5f), me); }
		// Every button is 2.5 by 1 at z -5 and sends its commandMessage to the player's own seat
		// object. y defaults to -7, the action row.
		GameObject Button(string name, string message, float x, GameObject group, bool simple = false, float y = -7f)
		{
			GameObject button = Solid(name, new Vector3(x, y, -5f), new Vector3(2.5f, 1f, 0.1f), group);
			SendMessageToBrain send = button.AddComponent<SendMessageToBrain>();
			send.commandMessage = message;
			send.brain = me;
			send.isSimple = simple;
			return button;
		}
		player.actionOptionsA = Group("ActionsA");
		player.actionOptionsB = Group("ActionsB");
		// Groups B to E are alternative button rows, so a message such as "fold" or "showRaise"
		// appears in several groups. Only Open and Raise pass simple as true.
		Button("Open", "showOpen", -3f, player.actionOptionsB, true);
		Button("Check", "check", 0f, player.actionOptionsB);
		Button("Fold", "fold", 3f, player.actionOptionsB);
		player.actionOptionsC = Group("ActionsC");
		Button("Call", "playerCall", -4.5f, player.actionOptionsC);
		Button("Raise", "showRaise", -1.5f, player.actionOptionsC, true);
		Button("AllIn", "goAllIn", 1.5f, player.actionOptionsC);
		Button("Fold", "fold", 4.5f, player.actionOptionsC);
		player.actionOptionsD = Group("ActionsD");
		Button("Show", "showCardsNow", -1.5f, player.actionOptionsD);
		Button("Muck", "muck", 1.5f, player.actionOptionsD);
		player.actionOptionsE = Group("ActionsE");
		Button("Check", "check", -3f, player.actionOptionsE);
		Button("Raise", "showRaise", 0f, player.actionOptionsE, true);
		Button("Fold", "fold", 3f, player.actionOptionsE);

		player.raiseInfo = Group("RaiseInfo");
		// Bet sits on the row above the actions, at y -5.5.
		Button("Bet", "playerBet", 0f, player.raiseInfo, false, -5.5f);
		player.raiseAmount = Text("RaiseAmount", new Vector3(0f, -4.8f, -5f), player.raiseInfo);
		player.raiseTrack = Make<Renderer>("RaiseTrack", new Vector3(0f, -6.2f, -5f), player.raiseInfo).gameObject;
		player.raiseTrack.transform.localScale = new Vector3(6f, 0.2f, 0.1f);
		// The track carries the SliderThing that knows the player's seat. The slider knob is a
		// separate object just in front of the track, at z -5.1.
		player.raiseTrack.AddComponent<SliderThing>().seat = player;
		player.raiseSlider = Make<Renderer>("RaiseSlider", new Vector3(0f, -6.2f, -5.1f), player.raiseInfo).gameObject;
		foreach (bool plus in new[] { true, false })
		{
			// Plus sits at x 3 and Minus at x -3 on the Bet row, and both work the same
			// SliderThing.
			PlusOrMinus sign = Solid(plus ? "Plus" : "Minus", new Vector3(plus ? 3f : -3f, -5.5f, -5f), new Vector3(1f, 1f, 0.1f), player.raiseInfo).AddComponent<PlusOrMinus>();
			sign.thing = player.raiseTrack.GetComponent<SliderThing>();
			sign.isPositive = plus;
		}

		player.cheatObject = Make("CheatOption", new Vector3(-8f, -7f, -5f), me);
		// The cheat button messages the five bot seats, every seat but 2.
		Solid("Cheat", new Vector3(-8f, -7f, -5f), new Vector3(2.5f, 1f, 0.1f), player.cheatObject).AddComponent<SendMessageToMultiple>().brain =
			new[] { seats[0].gameObject, seats[1].gameObject, seats[3].gameObject, seats[4].gameObject, seats[5].gameObject };
		// BuyCheat is top-level, outside the cheat option, and points at the player's seat.
		Solid("BuyCheat", new Vector3(8f, -7f, -5f), new Vector3(2.5f, 1f, 0.1f)).AddComponent<StoreKitFakeBuyCheat>().thePlayer = player;
		player.buttonBackdrop1 = Make<Renderer>("ButtonBackdrop1", new Vector3(0f, -7f, -4f), me).gameObject;
		player.buttonBackdrop2 = Make<Renderer>("ButtonBackdrop2", new Vector3(0f, -5.5f, -4f), me).gameObject;
		player.buttonBackdrop3 = Make<Renderer>("ButtonBackdrop3", new Vector3(-8f, -7f, -4f), me).gameObject;

		// Pause is a 64 by 48 picture at pixel (944, 700), holding the server and a backdrop at z
		// -8.
		Pause pause = Picture("Pause", 944f, 700f, 64f, 48f).gameObject.AddComponent<Pause>();
		pause.brain = server;
		pause.backdrop = Make<Renderer>("PauseBackdrop", new Vector3(0f, 0f, -8f)).gameObject;
		return server;
	}

	// The winner circle's effect: a spinning, fading ring with a randomly chosen animation, gone after 5 s.
	static GameObject WinnerCirclePrefab()
	{
		GameObject circle = Make<Renderer>("WinnerCircle", Vector3.zero).gameObject;
		Animation animation = circle.AddComponent<Animation>();
		SM_animRandomizer randomizer = circle.AddComponent<SM_animRandomizer>();
		randomizer.animList = new AnimationClip[2];
		// Each clip goes into both animList and the Animation, under "glow0" and "glow1", so the
		// two lists hold the same clips.
		for (int i = 0; i < 2; i++) animation.AddClip(randomizer.animList[i] = new AnimationClip(), "glow" + i);
		circle.AddComponent<SM_animSpeedRandomizer>();
		circle.AddComponent<SM_rotateThis>();
		circle.AddComponent<SM_randomScale>();
		circle.AddComponent<SM_randomRotation>();
		circle.AddComponent<SM_materialAlphaFader>();
		circle.AddComponent<SM_TransRimShaderFader>();
		circle.AddComponent<SM_UVScroller>();
		circle.AddComponent<SM_destroyThisTimed>();
		// Every seat shares this one prefab as its winnerCircle.
		return Prefab(circle);
	}
}
