/*
 * Plays the Pairs and Fours memory games by reading the distributor's deck, so a test knows which
 * cards share a rank before any is turned. Every test waits out the deal before it clicks. It then
 * clicks cards by object name and checks the pair count, card positions against the " Deck"
 * object, the countdown text and the bank. Waits of 2.5 s let a turned pair or set settle before
 * the next clicks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Pairs and Fours: the distributor's shuffled deck says which card shows which letter.
public class CardGameTests : GameTest
{
	const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

	// The card indices grouped by rank, as the deal left them (the deal takes about 11 s).
	static int[][] Ranks(string deck)
	{
		// Each letter's place in Letters mod 13 is its rank: 'A', 'N', 'a' and 'n' all give 0.
		// GroupBy keeps the order in which ranks first appear, and the tests use four indices from
		// each group.
		return Enumerable.Range(0, 52).GroupBy(i => Letters.IndexOf(deck[i]) % 13).Select(g => g.ToArray()).ToArray();
	}

	static void Click(GameObject[] cards, params int[] picks)
	{
		foreach (int i in picks) Run("click " + cards[i].name);
	}

	static PlayingCard Card(GameObject[] cards, int i) { return cards[i].GetComponent<PlayingCard>(); }

	/// <summary>
	/// A card counts as on the deck only at exactly the deck's position, which is where cleared
	/// cards go and where undealt ones wait.
	/// </summary>
	static bool OnDeck(GameObject card) { return card.transform.position == GameObject.Find(" Deck").transform.position; }

	[Fact]
	public void PairsClearedWin500WithAChipShower()
	{
		Start("Pairs");
		Run("pref Bank 1000", "wait 12");
		PairsCardDistributor d = Find<PairsCardDistributor>("Main Camera");
		int[][] ranks = Ranks(d.deck);
		foreach (int[] rank in ranks)
		{
			Click(d.allCards, rank[0], rank[1]);
			Run("wait 2.5");
			Click(d.allCards, rank[2], rank[3]);
			// The last set gets a shorter wait, so its second pair can be clicked again below
			// while it is still moving to the deck.
			Run(rank == ranks[12] ? "wait 2.05" : "wait 2.5");
		}
		// The last pair, clicked again on its way back to the deck, wins nothing more.
		Click(d.allCards, ranks[12][2], ranks[12][3]);
		Run("wait 2.5");
		Assert.Equal(26, d.pairs);
		Assert.All(d.allCards, c => Assert.True(OnDeck(c)));
		// 1000 set by the pref plus the 500 prize.
		Assert.Equal(1500, PlayerPrefs.GetInt("Bank"));
		Assert.Equal("--:--", Find<GUIText>("CountDown").text);
		Assert.True(GameObject.Find("NicelyDone") != null && GameObject.Find("PickACard") == null);
		Assert.Equal(1, Find<AudioSource>("Winner").timesPlayed);
		// The shower is 20 chips of 25, the 500 prize.
		Assert.Equal(20, Host.SceneObjects().Count(o => o.name == "Chip 25"));
		AssertNoErrors();
	}

	[Fact]
	public void FoursClearedWin2000()
	{
		Start("Fours");
		Run("wait 12");
		FoursCardDistributor d = Find<FoursCardDistributor>("Main Camera");
		foreach (int[] rank in Ranks(d.deck))
		{
			Click(d.allCards, rank);
			Run("wait 2.5");
		}
		Assert.Equal(13, d.pairs);
		Assert.All(d.allCards, c => Assert.True(OnDeck(c)));
		// No Bank pref is set here, so GetInt starts from 0 and the whole 2000 is the prize, shown
		// as 20 chips of 100.
		Assert.Equal(2000, PlayerPrefs.GetInt("Bank"));
		Assert.True(GameObject.Find("NicelyDone") != null);
		Assert.Equal(20, Host.SceneObjects().Count(o => o.name == "Chip 100"));
		AssertNoErrors();
	}

	[Fact]
	public void CardsWaitOnTheDeckUntilTheyAreDealt()
	{
		Start("Pairs");
		Run("wait 1.5");
		PairsCardDistributor d = Find<PairsCardDistributor>("Main Camera");
		Assert.False(OnDeck(d.allCards[0]));
		// At 1.5 s the first card has left the deck and the last one is still waiting there.
		Assert.True(OnDeck(d.allCards[51]));
	}

	// The same card twice is no pair; a third card is ignored while two are up; rank alone matches.
	[Fact]
	public void PairsMatchOnRankIgnoringRepeatsAndExtraClicks()
	{
		Start("Pairs");
		Run("wait 12");
		PairsCardDistributor d = Find<PairsCardDistributor>("Main Camera");
		int[][] ranks = Ranks(d.deck);
		int a = ranks[0][0], b = ranks[0][1], other = ranks[1][0];
		// Clicking the same card twice leaves the second selection at -1, so one card can never
		// pair with itself.
		Click(d.allCards, a, a);
		Assert.Equal(-1, d.selectedCard2);
		Click(d.allCards, b, other);
		// An empty cardValue means the third click turned nothing over while two cards were up.
		Assert.Equal("", Card(d.allCards, other).cardValue);
		Run("wait 2.5");
		Assert.Equal(1, d.pairs);
		Assert.True(OnDeck(d.allCards[a]) && OnDeck(d.allCards[b]) && !OnDeck(d.allCards[other]));
		AssertNoErrors();
	}

	[Fact]
	public void PairsMissTurnsBothBackAndFreesTheTurn()
	{
		Start("Pairs");
		Run("wait 12");
		PairsCardDistributor d = Find<PairsCardDistributor>("Main Camera");
		int[][] ranks = Ranks(d.deck);
		Click(d.allCards, ranks[0][0], ranks[1][0]);
		Run("wait 4");
		foreach (int i in new[] { ranks[0][0], ranks[1][0] })
		{
			// After a miss, both cards show "91" again, lie flat at z = 0 and stay on the table.
			Assert.Equal("91", Card(d.allCards, i).cardValue);
			Assert.Equal(0f, d.allCards[i].transform.eulerAngles.z);
			Assert.False(OnDeck(d.allCards[i]));
		}
		Assert.Equal(0, d.pairs);
		Click(d.allCards, ranks[2][0]);
		// The next click becomes the first selection, so the miss freed the turn.
		Assert.Equal(ranks[2][0], d.selectedCard1);
		AssertNoErrors();
	}

	// A set of four must be all one rank: three alike and one other all turn back.
	[Fact]
	public void FoursThreeAlikeAndOneOtherTurnBack()
	{
		Start("Fours");
		Run("wait 12");
		FoursCardDistributor d = Find<FoursCardDistributor>("Main Camera");
		int[][] ranks = Ranks(d.deck);
		int[] picks = { ranks[0][0], ranks[0][1], ranks[0][2], ranks[1][0] };
		Click(d.allCards, picks);
		Run("wait 2.5");
		Assert.Equal(0, d.pairs);
		Assert.All(picks, i => Assert.Equal("91", Card(d.allCards, i).cardValue));
		Assert.DoesNotContain(picks, i => OnDeck(d.allCards[i]));
		Assert.Equal(-1, d.selectedCard1);
		AssertNoErrors();
	}

	[Fact]
	public void PairsTimeOutEndsTheGameWithoutPrize()
	{
		Start("Pairs");
		Run("wait 310");
		// One second is left at 310 s. Two seconds later the clock shows "--:--", the game is
		// over, and a click selects nothing.
		Assert.Equal("00:01", Find<GUIText>("CountDown").text);
		Run("wait 2");
		PairsCardDistributor d = Find<PairsCardDistributor>("Main Camera");
		Assert.Equal("--:--", Find<GUIText>("CountDown").text);
		Assert.True(GameObject.Find("SoClose") != null && GameObject.Find("PickACard") == null);
		Click(d.allCards, 0);
		Assert.Equal(-1, d.selectedCard1);
		Assert.False(PlayerPrefs.HasKey("Bank"));
		AssertNoErrors();
	}

	[Fact]
	public void FoursTurnsNoCardAfterTheTimeOut()
	{
		Start("Fours");
		Run("wait 615");
		FoursCardDistributor d = Find<FoursCardDistributor>("Main Camera");
		Assert.Equal("--:--", Find<GUIText>("CountDown").text);
		Click(d.allCards, 0);
		Assert.Equal(-1, d.selectedCard1);
		Assert.Equal("", Card(d.allCards, 0).cardValue);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeGoesOnFromThere()
	{
		Start("Pairs");
		Run("wait 20");
		GUIText clock = Find<GUIText>("CountDown");
		string before = clock.text;
		Run("click Pause", "wait 30");
		Assert.Equal(before, clock.text);
		Run("click Pause", "wait 1");
		// The clock counts down from 04:59-style values. After 30 s paused it still shows the old
		// text, and one second after resuming its seconds are one lower, e.g. "04:37" becomes
		// "04:36".
		Assert.Equal("04:" + (int.Parse(before.Substring(3)) - 1).ToString("00"), clock.text);
		AssertNoErrors();
	}
}
