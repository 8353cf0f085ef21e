/*
 * Plays the blackjack table through console commands and checks the bank that each round leaves in
 * PlayerPrefs. Most tests deal from a fixed deck through DealFrom, read by the letter table in
 * ScoringTests, so every total can be traced by hand. The last two tests call the deck fixers
 * directly on a 52-letter deck.
 */
using UnityEngine;
using Xunit;

public class BlackjackTests : GameTest
{
	static blackjackengine Engine { get { return Find<blackjackengine>("Blackjack"); } }

	// Bets 100 on a table whose deck starts with the given cards: the player's two, then the dealer's.
	static blackjackengine DealFrom(string deck)
	{
		Start("Blackjack");
		// The deck is set before Done is clicked, so the deal takes its cards from it.
		Engine.deck = deck;
		Run("wait 1", "click Chip100", "click Done", "wait 4");
		return Engine;
	}

	[Fact]
	public void BetHitStandAndCheatPlayARoundThatIsPaidToTheBank()
	{
		Start("Blackjack", 7);
		// A stake of 100 + 25 from 1000 that wins at even money leaves 1125, and the Cheat click
		// spends the one cheat set by the pref.
		Run("pref Cheat 1", "wait 1", "click Chip100", "click Chip25", "click Done", "wait 4", "click Cheat");
		Assert.Equal("66", Find<PlayingCard>("DealerCard0").cardValue);
		Run("click Hit", "wait 2", "click Stand", "wait 12");
		Assert.Contains("[text] PlayerScore: 17", Output);
		Assert.Contains("[text] Message: You won!", Output);
		Assert.Equal(1125, PlayerPrefs.GetInt("Bank"));
		Assert.Equal(0, PlayerPrefs.GetInt("Cheat"));
		AssertNoErrors();
	}

	[Fact]
	public void StorePurchasesAddMoneyAtOnceAndCheatsToTheCount()
	{
		Start("Blackjack");
		Run("wait 1");
		Engine.addMoneyFromStore(2500);
		Engine.addCheats(3);
		Assert.Equal(3500, PlayerPrefs.GetInt("Bank"));
		Assert.Equal(3, PlayerPrefs.GetInt("Cheat"));
		Run("wait 4");
		Assert.Equal("$3,500", Find<TextMesh>("Balance").text);
		AssertNoErrors();
	}

	[Fact]
	public void AnAceCountsElevenOnlyWhileTheHandStaysAt21()
	{
		Start("Blackjack");
		// Ace, ace, 9 for the player gives 11 + 1 + 9 = 21. The dealer's ace, king, ace would pass
		// 21 with an eleven, so both aces count one: 1 + 10 + 1 = 12.
		Engine.userCards = "MZh";
		Engine.dealerCards = "MLm";
		Engine.StartCoroutine(Engine.scoreCards());
		Run("wait 3");
		Assert.Equal(21, Engine.userScore);
		Assert.Equal(12, Engine.dealerScore);
	}

	[Fact]
	public void TheDealerDrawsOn17AndStopsAbove()
	{
		// Player 10 + jack is 20. The dealer's 8 + 9 is 17, draws the 2 to reach 19 and stops, so
		// 20 wins: 1000 - 100 + 200 = 1100.
		blackjackengine engine = DealFrom("IJGHAB");
		Run("click Stand", "wait 12");
		Assert.Equal("GHA", engine.dealerCards);
		Assert.Contains("[text] Message: You won!", Output);
		Assert.Equal(1100, PlayerPrefs.GetInt("Bank"));
	}

	[Fact]
	public void TwoCard21PaysThreeStakesAtOnceAndAPushReturnsTheStake()
	{
		// Ace and 10 is a two-card 21, and 900 + 3 × 100 = 1200.
		blackjackengine engine = DealFrom("MIGHA");
		Run("click Stand", "wait 8");
		Assert.Equal("GH", engine.dealerCards);
		Assert.Contains("[text] Message: BLACKJACK!!!", Output);
		Assert.Equal(1200, PlayerPrefs.GetInt("Bank"));

		DealFrom("IJIJ");
		Run("click Stand", "wait 8");
		Assert.Contains("[text] Message: Push!", Output);
		Assert.Equal(1000, PlayerPrefs.GetInt("Bank"));
	}

	[Fact]
	public void APlayerWhoBustsLosesEvenWhenTheDealerBustsToo()
	{
		blackjackengine engine = DealFrom("IJGHHI");
		Run("click Hit", "wait 12");
		Assert.Equal("GHI", engine.dealerCards);
		Assert.Contains("[text] Message: Simon wins!", Output);
		Assert.Equal(900, PlayerPrefs.GetInt("Bank"));
	}

	[Fact]
	public void ADoubleThatBustsIsSettledOnce()
	{
		// Doubling makes the stake 200 and draws one 9, taking 20 to 29. The dealer's 17 still
		// draws the 3, and the bank ends at 1000 - 200 = 800.
		blackjackengine engine = DealFrom("IJGHHBC");
		Run("click Double", "wait 12");
		Assert.Equal("GHB", engine.dealerCards);
		Assert.Single(Host.Lines, line => line.StartsWith("[log] finding a winner"));
		Assert.Equal(800, PlayerPrefs.GetInt("Bank"));
	}

	[Fact]
	public void PreventSplitSwapsAPairForTheFirstOtherRankFromCard20()
	{
		Start("Blackjack");
		// A and N share a rank. The 'a' at card 20 has it too and is passed over, so the 'B' at
		// card 21 is the first other rank.
		Engine.deck = "AN" + new string('C', 18) + "aBDE" + new string('F', 28);
		Engine.preventSplit();
		Assert.Equal("AB" + new string('C', 18) + "aBDE", Engine.deck.Substring(0, 24));
		Assert.Equal(52, Engine.deck.Length);
	}

	[Fact]
	public void PreventInsuranceReplacesTheDealersSecondAce()
	{
		Start("Blackjack");
		Engine.deck = "ABCM" + new string('D', 16) + "ZEFG" + new string('H', 28);
		Engine.preventInsurance();
		// The dealer's second card, M, is an ace. The 'Z' at card 20 is one too, so 'E' at card 21
		// takes its place.
		Assert.Equal("ABCE", Engine.deck.Substring(0, 4));
		Assert.Equal(52, Engine.deck.Length);
	}
}
