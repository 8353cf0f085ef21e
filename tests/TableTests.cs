/*
 * Plays the Hold'em table and the CardBrain table through button clicks, keys and prefs. Helpers
 * seat a saved table or set Server state by hand so that single rules can be checked. Seat 2 is
 * the player and the others are bots. Table sets the cheap table's bets before any extra prefs.
 * PlayUntil and the loops advance time a second at a time, answering each prompt, until a line
 * appears in the output. The later tests call Server and SeatAvatar methods directly on seats
 * prepared by Seated.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The Hold'em table, the CardBrain table, the seat's store calls and launchReset.
public class TableTests : GameTest
{
	/// <summary>
	/// The player's answers by round: pre-flop, flop, turn, then the showdown choice.
	/// </summary>
	static readonly string[] Folding = { "click ActionsC/Fold", "click ActionsB/Fold", "click ActionsE/Fold", "click ActionsD/Muck" };
	static readonly string[] Calling = { "click ActionsC/Call", "click ActionsB/Check", "click ActionsE/Check", "click ActionsD/Show" };

	// The cheap table's bets, as the menu sets them before loading it.
	static void Table(string level = "Table4", int seed = 1, params string[] prefs)
	{
		Start(level, seed);
		Run("pref smallBet 5", "pref bigBet 10");
		Run(prefs);
	}

	// Only the player and the nemesis (seat 5, with this bank) left at a saved table.
	static string[] HeadsUp(int nemesisBank)
	{
		// The four other bot seats are saved as "--" with 0 bank, so a rejoined table seats only
		// the player and seat 5.
		return new[] { "pref gameInProgress 1", "pref inProgressSeat5name Nemesis", "pref inProgressSeat5bank " + nemesisBank }
			.Concat(new[] { 0, 1, 3, 4 }.SelectMany(i => new[] { "pref inProgressSeat" + i + "name --", "pref inProgressSeat" + i + "bank 0" })).ToArray();
	}

	// A second at a time, the player answering with these buttons, until the text shows.
	static void PlayUntil(string text, params string[] moves)
	{
		// Up to 200 one-second steps; each step replays the moves so whichever prompt is up gets
		// answered.
		for (int i = 0; i < 200 && !Output.Contains(text); i++) Run(moves.Prepend("wait 1").ToArray());
	}

	static SeatAvatar Seat(int i) { return Find<SeatAvatar>("Seat" + i); }
	static SeatAvatar[] Seats { get { return Enumerable.Range(0, 6).Select(Seat).ToArray(); } }
	static Server Brain { get { return Find<Server>("Brain"); } }

	[Fact]
	public void HandsArePlayedToTheEndAndThePotGoesToTheBestHand()
	{
		Table(seed: 2);
		string[] mucking = Calling.Take(3).Append("click ActionsD/Muck").ToArray();
		PlayUntil("next game starts", mucking);
		Assert.All(Seats.Where(s => s.isABot), s => Assert.Contains("[text] PlayerName: " + s.myName, Output));
		Assert.Contains("Show the buck at seat 1", Output);
		Assert.Contains("hey, it's my turn! and:D", Output);
		Assert.Equal(0, Seat(2).myStatus);
		Assert.Matches(@"GameInfo: \w+ won \$360 with Flush", Output);
		// Six seats of 500 hold 3000 in all, so balances, bets on the table and pots must still
		// add up to 3000 after a hand.
		Assert.Equal(3000, Seats.Sum(s => s.myBalance + s.myBet) + Brain.potAvatars.Sum(p => p.potAmount));
		PlayUntil("Show the buck at seat 2", mucking);
		Assert.Contains("Show the buck at seat 2", Output);
		AssertNoErrors();
	}

	[Fact]
	public void ThePotsChipsShowTheWholePotAfterEachCollection()
	{
		Table(seed: 2);
		PotAvatar pot = Find<PotAvatar>("ThePot");
		for (int i = 0; i < 80 && Brain.theRound < 6; i++) Run(Calling.Prepend("wait 1").ToArray());
		Run("wait 2");
		int shown = GameObject.FindGameObjectsWithTag("ChipsInPot").Where(c => c.transform.position.x == pot.transform.position.x).Sum(c => int.Parse(c.name.Substring(5)));
		// After the round-6 collection the pot holds 60, and the chips placed at its x add up to
		// exactly that.
		Assert.Equal(60, pot.potAmount);
		Assert.Equal(pot.potAmount, shown);
	}

	[Fact]
	public void ThePlayerRaisesOpensChecksAndGoesAllInWithTheButtons()
	{
		Table();
		// Raise starts at the 10 blind and Plus adds 5, giving $15.
		Run("wait 20", "click Raise", "click Plus");
		Assert.Equal("$15", Find<TextMesh>("RaiseAmount").text);
		// Two Minus presses stop at $10, and Bet puts 10 on the player's seat.
		Run("click Minus", "click Minus", "click Bet");
		Assert.Contains("[text] RaiseAmount: $10", Output);
		Assert.Equal(10, Seat(2).myBet);
		Run("wait 25", "click Open", "click Minus", "click Bet");
		Assert.Equal(5, Seat(2).myBet);
		Run("wait 25", "click Check");
		Assert.True(Seat(2).didCheck);
		Run("wait 20", "click AllIn");
		Assert.Equal(0, Seat(2).myBalance);
		PlayUntil("took down");
		Assert.Contains("GameInfo:   took down $715", Output);
		Run("wait 8");
		Assert.Equal(715, PlayerPrefs.GetInt("Bank"));
		AssertNoErrors();
	}

	[Fact]
	public void ARaiseOverTheBlindSpendsOnlyWhatTheSliderShows()
	{
		Table(prefs: "pref Bank 33");
		// Four Plus presses from 10 show $30. With a bank of 33 the bet is 30 and 3 stays in the
		// stack.
		Run("wait 20", "click Raise", "click Plus", "click Plus", "click Plus", "click Plus", "click Bet");
		Assert.Equal(30, Seat(2).myBet);
		Assert.Equal(3, Seat(2).myBalance);
	}

	[Fact]
	public void BotsActOnTheirCards()
	{
		// High stakes make the bots show every kind of action while the player folds each hand.
		Table("Table13", 1, "pref smallBet 10000", "pref bigBet 20000", "pref Bank 100000");
		PlayUntil("took down", Folding);
		Assert.All(new[] { "Blind: $", "Call: $", "Open: $", "All In: $", "\nFold\n" }, act => Assert.Contains(act, Output));
		AssertNoErrors();
	}

	[Fact]
	public void ThePlayersHandIsNamedAfterTheDeal()
	{
		Table();
		Run("wait 20");
		SeatAvatar player = Seat(2);
		// The label shown above the seat equals the third field of its cardscore string.
		string name = player.cardScoreThing.cardscore(player.myCards).Split('|')[2];
		Assert.Equal("High card 9", name);
		Assert.Equal(name, player.handScore.text);
		Run("click Call", "wait 15");
		Assert.Equal("High card Ace", player.handScore.text);
	}

	[Fact]
	public void UntilTheFlopIsDealtTheHandIsNamedByThePocketCardsAlone()
	{
		Server server = Seated();
		SeatAvatar player = Seat(2);
		player.myCards = "DL"; // 5 and King
		// Replaces the flop with 3, 3, ace and keeps the rest of the deck.
		server.deck = "BOZ" + server.deck.Substring(3); // a pair of 3s on the flop
		server.theRound = 3; // the pre-flop bets are in
		// In round 3 only the pocket 5 and king are scored; from round 4 the flop's pair of 3s
		// counts.
		player.updatePersonalScore();
		Assert.Equal("High card King", player.handScore.text);
		server.theRound = 4;
		player.updatePersonalScore();
		Assert.Equal("a Pair of 3s", player.handScore.text);
	}

	[Fact]
	public void FoldingAtTheFirstPromptEndsTheHandWithoutAnError()
	{
		Start("AllTablesPCMac");
		Run("wait 1", "click CheapTable");
		// Folds every 0.2 s until two hands have been taken down.
		for (int i = 0; i < 300 && Regex.Matches(Output, "took down").Count < 2; i++) Run("wait 0.2", "click Fold");
		Assert.Contains("fold this player:2", Output);
		AssertNoErrors();
	}

	[Fact]
	public void PauseStopsTheTableUntilResumed()
	{
		Table();
		Run("wait 8", "click Pause", "wait 1.5");
		Assert.True(Brain.pauseGame);
		Assert.True(GameConsole.Named("PauseBackdrop").activeInHierarchy);
		// While paused, neither the count of turn messages nor the round moves in ten seconds.
		int turns = Regex.Matches(Output, "my turn").Count, round = Brain.theRound;
		Run("wait 10");
		Assert.Equal(turns, Regex.Matches(Output, "my turn").Count);
		Assert.Equal(round, Brain.theRound);
		Run("click Pause", "wait 6");
		Assert.False(GameConsole.Named("PauseBackdrop").activeInHierarchy);
		Assert.True(Regex.Matches(Output, "my turn").Count > turns);
	}

	[Fact]
	public void PausedBeforeTheFirstHandTheTableStartsOnceResumed()
	{
		Table();
		Run("wait 0.3", "click Pause", "wait 2", "click Pause", "wait 30");
		Assert.Contains("GameInfo: Starting game...", Output);
		Assert.Contains("Blind: $5", Output);
	}

	[Fact]
	public void ABoughtCheatShowsTheBotsCards()
	{
		Table(prefs: "pref Bank 20000");
		// Two BuyCheat clicks add one cheat for 10000 of the 20000 bank.
		Run("wait 3", "key Escape", "click BuyCheat", "click BuyCheat");
		Assert.Equal(1, PlayerPrefs.GetInt("Cheat"));
		Assert.Equal(10000, PlayerPrefs.GetInt("Bank"));
		Run("wait 17", "key Escape");
		Assert.All(new[] { 0, 1, 3, 4, 5 }, i => Assert.Equal("91", Seat(i).pocketCard1.cardValue)); // Escape shows no bot's cards
		Assert.True(GameConsole.Named("Cheat").activeInHierarchy);
		Run("click Cheat");
		Assert.All(new[] { 0, 1, 3, 4, 5 }, i => Assert.NotEqual("91", Seat(i).pocketCard1.cardValue));
		Assert.Equal(0, PlayerPrefs.GetInt("Cheat"));
		Assert.False(GameConsole.Named("Cheat").activeInHierarchy);
		AssertNoErrors();
	}

	[Fact]
	public void RejoiningBringsBackTheSavedBots()
	{
		Table();
		Run("wait 25");
		string[] names = Seats.Select(s => s.myName).ToArray();
		int bank = PlayerPrefs.GetInt("inProgressSeat3bank");
		Assert.Equal(names[3], PlayerPrefs.GetString("inProgressSeat3name"));
		// Rejoin restores every bot name saved for the table, seat 2 excepted, and seat 3's saved
		// bank.
		Run("load AllTablesPCMac", "wait 1", "click Rejoin", "wait 4");
		Assert.Equal("Table4", Host.LevelName);
		Assert.Equal(names.Where((n, i) => i != 2), Seats.Where(s => s.isABot).Select(s => s.myName));
		Assert.Equal(bank, Seat(3).myBalance);
	}

	[Fact]
	public void BeatingTheLastBotPoofsItAndPaysTheBonus()
	{
		// Seed 2 makes the player win the first hand against a nemesis with only 6.
		Table(seed: 2, prefs: HeadsUp(6).Append("pref bonus 50000").ToArray());
		PlayUntil("next game starts", Calling);
		Assert.Contains("won $12 with a Pair of 5s", Output);
		Run("wait 1");
		Assert.Equal(new Vector3(100f, 0f, 100f), Seat(5).transform.position);
		Assert.Equal(0, Seat(5).myBalance);
		Assert.True(Find<AudioSource>("Poof").timesPlayed > 0);
		PlayUntil("[level] AllTablesPCMac");
		// The 50000 bonus plus the 506 held at the table, and the saved game is closed.
		Assert.Equal(50506, PlayerPrefs.GetInt("Bank"));
		Assert.Equal(0, PlayerPrefs.GetInt("gameInProgress"));
	}

	[Fact]
	public void ABankOfTheSmallBetOrLessEndsTheRun()
	{
		// The player's bank of 5 equals the small bet, so losing the hand ends the run with no new
		// deal.
		Table(prefs: HeadsUp(500).Concat(new[] { "pref Bank 5", "pref inProgressSeat4name Ines", "pref inProgressSeat4bank 500" }).ToArray());
		PlayUntil("[level] AllTablesPCMac", Folding);
		Assert.Contains("won $", Output);
		Assert.DoesNotContain("next game starts", Output); // no hand dealt to a player taken off the table
		Assert.Contains("GameInfo: Goodbye...", Output);
		Assert.Equal(0, PlayerPrefs.GetInt("gameInProgress"));
	}

	[Fact]
	public void TheMascotReactsAndTheWinnerCircleRuns()
	{
		Table(prefs: HeadsUp(50000));
		var moves = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 120 && !Output.Contains("won $60 with Straight"); i++)
		{
			Run(Calling.Prepend("wait 1").ToArray());
			// Records the mascot's animation once each second to collect the set of moves played.
			moves.Add(Find<Animation>("Simon").playing);
		}
		Assert.Superset(new System.Collections.Generic.HashSet<string> { "duck", "action", "idle", "bounce", "dance" }, moves);
		GameObject circle = GameConsole.Named("WinnerCircle(Clone)");
		Assert.StartsWith("glow", circle.animation.playing);
		Assert.True(circle.renderer.material.GetColor("_TintColor").a < 0.5f);
		Assert.NotEqual(Vector2.zero, circle.renderer.material.mainTextureOffset);
		Run("wait 6");
		Assert.Null(GameConsole.Named("WinnerCircle(Clone)"));
		AssertNoErrors();
	}

	[Fact]
	public void CardBrainKeysMoveTheBuckStepTheRoundsAndGiveBlindTurns()
	{
		Start("CardBrain");
		// Up moves the buck to seat 1.
		Run("wait 3", "key UpArrow");
		Assert.Contains("[log] Show the buck at seat 1", Output);
		Assert.Equal(Seat(1).transform.position, GameConsole.Named("Buck").transform.position);
		Run("key DownArrow", "key DownArrow");
		Assert.Contains("update game list? Round :2", Output);
		Run("key RightArrow");
		Assert.Equal(5, Seat(1).myBet);
		Assert.Equal(Seat(1).transform.position, GameConsole.Named("Spotlight").transform.position);
		AssertNoErrors();
	}

	[Fact]
	public void CardBrainHearsTheSeatsAndDownReachesTheFlop()
	{
		Start("CardBrain");
		// Two Right presses post the blinds and Down presses step the rounds, reaching round 3 and
		// the flop.
		Run("wait 3.5", "key RightArrow", "key RightArrow", "key DownArrow", "key DownArrow", "wait 10", "click Check", "wait 8", "key DownArrow");
		Assert.Contains("show the flop", Output);
		Assert.Equal(3, Find<CardBrain>("CardBrain").theRound);
		Run("key DownArrow", "key DownArrow");
		Assert.Equal(4, Find<CardBrain>("CardBrain").theRound); // the flop's bets are still to come
		Assert.DoesNotContain("show the turn", Output);
		AssertNoErrors();
	}

	[Fact]
	public void StorePurchasesAddMoneyAndCheats()
	{
		Start("Table4");
		Run("wait 0.1");
		// The store adds 50000 to both the saved bank and the seat's balance, and the cheat count
		// reaches 5.
		Seat(2).addMoneyFromStore(50000);
		Seat(2).addCheats(1);
		Assert.Equal(50500, PlayerPrefs.GetInt("Bank"));
		Assert.Equal(50500, Seat(2).myBalance);
		Assert.Equal(5, PlayerPrefs.GetInt("Cheat"));
		Assert.Contains("[gamecenter] achievement pp.bigspender 100%", Output);
		Assert.Contains("[gamecenter] achievement pp.cheat 100%", Output);
	}

	[Fact]
	public void LaunchResetPutsTheBetBoardBack()
	{
		Start("Table4");
		Run("wait 0.1");
		SeatAvatar bot = Seat(0);
		bot.setBetBoard("Fold");
		bot.launchReset();
		Run("wait 0.5");
		Assert.Equal("Fold", bot.betBoard.text);
		// The board still reads "Fold" at 0.5 s and shows the name and $500 after about 1.1 s.
		Run("wait 0.6");
		Assert.Equal(bot.myName + ":  $500\n", bot.betBoard.text);
	}

	// The table's rules, tested on a table whose seats have started but not yet begun a hand.
	static Server Seated(string level = "Table4")
	{
		// A small bet of 10 here, so the blinds come to 5 and 10.
		Table(level, 1, "pref smallBet 10");
		Run("wait 0.1");
		Server server = Brain;
		// The server's players and each seat number are set by hand, as the hand's start would, so
		// single rules can run before any deal.
		server.players = Seats;
		for (int i = 0; i < 6; i++) Seats[i].setSeat(i);
		return server;
	}

	[Fact]
	public void BotsOpenFoldCheckOrRaiseByTheClassLetterAtHighStakes()
	{
		Server server = Seated("Table13");
		SeatAvatar bot = Seat(0);
		string[] cards = { "AB", "KA", "MA", "AB" }; // 'b' three-high, 'k' queen-high, 'm' ace-high, two pair with the board
		// The flop becomes 2, 3, ace, making 'AB' two pair in round 4.
		server.deck = "NOZ" + server.deck.Substring(3);
		for (int i = 0; i < 4; i++)
		{
			bot.myCards = cards[i];
			bot.delayed = false;
			// The first three hands are judged pre-flop on pocket cards alone, the last with the
			// board.
			server.theRound = i == 3 ? 4 : 2;
			bot.ArtificialIntelligenceOpen(0);
		}
		Assert.True(bot.IsInvoking("delayFold"));
		Assert.True(bot.IsInvoking("delayCheck"));
		Assert.Contains("Open: $0", Output);
		Assert.Contains("Raise: $20,000", Output);
		Seat(1).myCards = "AB";
		Seat(1).baseBetAmount = 5; // below 10000 a bot opens whatever it holds
		// With a base bet of 5, the bot opens the 7 asked for even on three-high.
		Seat(1).ArtificialIntelligenceOpen(7);
		Assert.Equal(7, Seat(1).myBet);
	}

	[Fact]
	public void AnAllInBetSplitsOffASidePot()
	{
		Server server = Seated();
		SeatAvatar allIn = Seat(0), caller = Seat(1), folded = Seat(3);
		// Seat 0 is all in for 50, seat 1 bets 80 and seat 3 folded after betting 30.
		allIn.myBet = 50; allIn.myBalance = 0;
		caller.myBet = 80;
		folded.myBet = 30; folded.myStatus = 0;
		Assert.False(server.moveMoneyToPot(1));
		// The first call returns false and the second true.
		Assert.True(server.moveMoneyToPot(1));
		// The main pot is 50 + 50 + 30 = 130 for the caller and the all-in seat. The caller's
		// other 30 makes a side pot that only the caller can win.
		Assert.Equal(new[] { 130, 30 }, server.potAvatars.Take(2).Select(p => p.potAmount));
		Assert.Equal(new[] { caller, allIn }, server.potAvatars[0].players);
		Assert.Equal(new[] { caller }, server.potAvatars[1].players);
		Assert.Equal(1, server.currentPot);
	}

	[Fact]
	public void BlindsAreHalfTheSmallBetThenTheSmallBet()
	{
		Server server = Seated();
		server.isMoving = true;
		// Seat 0's half blind of 5 marks the blinds as "almost", and seat 1's 10 completes them.
		server.nudgePlayerNow(1, 0);
		Assert.Equal("almost", server.blindsontable);
		server.nudgePlayerNow(1, 1);
		server.nudgePlayerNow(1, 3);
		// Seat 3 posts nothing once both blinds are in.
		Assert.Equal(new[] { 5, 10, 0 }, new[] { 0, 1, 3 }.Select(i => Seat(i).myBet));
		Assert.Equal("true", server.blindsontable);
		Assert.Equal(1, server.bigBlindPlayer);
		Assert.Equal(10, server.maxBet);
	}

	[Fact]
	public void ARaiseSetsTheBetToMatchButAShortAllInDoesNot()
	{
		Server server = Seated();
		server.clientHandleCommand("E3|40|460");
		Assert.Equal(40, server.maxBet);
		Seat(4).myBalance = 0;
		// Seat 4 goes all in for 20, less than 40, so maxBet stays 40 and the all-in is counted.
		server.clientHandleCommand("E4|20|0");
		Assert.Equal(40, server.maxBet);
		Assert.Equal(1, server.allInCount);
	}

	// On the flop with nothing bet: only the player (seat 2) and the dealer (seat 5) still in.
	static Server OnTheFlop()
	{
		Server server = Seated();
		// Only seats 2 and 5 stay in, seat 5 deals, and round 4 is the flop's betting.
		foreach (SeatAvatar seat in Seats) seat.myStatus = seat.mySeat == 2 || seat.mySeat == 5 ? 1 : 0;
		server.dealer = 5;
		server.theRound = 4;
		server.hResetWhoGoesFirst(1);
		return server;
	}

	[Fact]
	public void TheDealerActsAfterTheOthersCheck()
	{
		Server server = OnTheFlop();
		Seat(2).check();
		server.handleSecondBet(1);
		Assert.Equal(4, server.theRound);
		Assert.False(server.gatheringMoney);
		// After the player checks, the turn passes to the dealer, seat 5, and the money is not
		// gathered yet.
		Assert.Equal(5, server.pf);
		Seat(5).delayCheck();
		server.handleSecondBet(1);
		Assert.True(server.gatheringMoney);
	}

	[Fact]
	public void AnAllInOpenAfterACheckIsAnsweredByThePlayerWhoChecked()
	{
		Server server = OnTheFlop();
		Seat(2).check();
		// Opening 500 empties the dealer's stack, so this is an all-in.
		Seat(5).open(500);
		Assert.Equal(0, Seat(5).myBalance);
		server.handleSecondBet(1);
		Assert.False(server.gatheringMoney);
		// The player who checked must answer before the money is gathered.
		Assert.Equal(2, server.pf);
		Seat(2).call(500);
		server.handleSecondBet(1);
		Assert.True(server.gatheringMoney);
	}

	[Fact]
	public void TheSliderStaysBetweenTheLeastAmountAndTheWholeStack()
	{
		Seated();
		SeatAvatar player = Seat(2);
		SliderThing slider = Find<SliderThing>("RaiseTrack");
		player.myBalance = 100;
		player.baseBetAmount = 10;
		slider.reset(20);
		// With a base of 10 over 20, the slider will not drop below $30.
		slider.decrease();
		Assert.Equal("$30", player.raiseAmount.text);
		for (int i = 0; i < 10; i++) slider.increase();
		Assert.Equal("$100", player.raiseAmount.text);
		// Ten increases stop at the whole 100 stack, with the knob at x = 3.
		Assert.Equal(3f, player.raiseSlider.transform.position.x, 3);
		slider.resetOpen(20);
		Assert.Equal("$20", player.raiseAmount.text);
		player.myBalance = 15;
		// A stack of 15 below the reset amount caps the shown raise at $15.
		slider.reset(20);
		Assert.Equal("$15", player.raiseAmount.text);
	}
}
