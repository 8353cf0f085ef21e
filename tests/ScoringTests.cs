/*
 * Checks hand scoring through NewCardScoring's string results and the five-card functions of
 * StructTest and Server, plus the millions currency format. Score strings read "key|cards
 * used|name|number". The seven-letter key compares ordinally, so a higher key is a better hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Hand scoring: NewCardScoring on the workbench's " Deck", and the five-card scoring of StructTest and
// Server. Letters: A..M are 2..ace of suit 1, N..Z suit 2, a..m suit 3, n..z suit 4.
public class ScoringTests : GameTest
{
	static NewCardScoring Scoring()
	{
		Start("Scoring");
		return Find<NewCardScoring>(" Deck");
	}

	/// <summary>
	/// The first seven characters are the sort key: a class letter, then rank letters and '-'
	/// padding.
	/// </summary>
	static string Key(NewCardScoring s, string cards) { return s.cardscore(cards).Substring(0, 7); }

	[Fact]
	public void EachClassBeatsTheOneBelow()
	{
		NewCardScoring s = Scoring();
		string[] hands = { "IJKLM", "HIJKL", "MZmzL", "LYlMZ", "ACEGI", "EFGHV", "LYlAB", "LYFSA", "MZABC", "MBCDR", "FBCDN" };
		string[] keys = hands.Select(h => Key(s, h)).ToArray();
		// In order: straight flushes, four of a kind, full house, flush, straight, three of a
		// kind, two pair, a pair, then two high-card hands. For high card the first letter is the
		// top rank, 'm' for ace and 'f' for 7.
		Assert.Equal("vutsrqponmf", new string(keys.Select(k => k[0]).ToArray()));
		for (int i = 1; i < keys.Length; i++) Assert.True(string.CompareOrdinal(keys[i - 1], keys[i]) > 0, keys[i - 1] + " " + keys[i]);
		// 's' is full house, then 'l' for the three kings and 'm' for the pair of aces.
		Assert.Equal("slm----|LYlMZ|Full House|115", s.cardscore("LYlMZ"));
	}

	[Fact]
	public void KickersBreakTiesAndEqualHandsGetEqualKeys()
	{
		NewCardScoring s = Scoring();
		Assert.True(string.CompareOrdinal(Key(s, "MZLBC"), Key(s, "MZKBC")) > 0);
		Assert.Equal(Key(s, "MZLBC"), Key(s, "mzYOP"));
		Assert.Equal("mmdcba-", Key(s, "MABCQ")); // the ace is high only: no straight
	}

	[Fact]
	public void PocketCardsAloneScoreAsTheyAre()
	{
		// With two letters and dashes, only the queen and king are scored, listed king first.
		Assert.Equal("llk----|YX|High card King|108", Scoring().cardscore("XY-----"));
	}

	[Fact]
	public void SevenCardsChooseTheBestFive()
	{
		NewCardScoring s = Scoring();
		// From king, king, 7, 7, 2, 3, 4, the two pairs keep the 4 as kicker, shown as 'c'.
		Assert.Equal("olfc---|LYFSP|Two Pair|111", s.cardscore("LYFSAOP"));
		Assert.Equal("rigeca-", Key(s, "ACEGISU")); // the flush, not the straight
		Assert.Equal("ugfedc-", Key(s, "ABCDEFGHI")); // cards past the seventh are skipped
	}

	[Fact]
	public void FiveCardScoringOfStructTestAndServer()
	{
		Start("Scoring");
		foreach (dynamic t in new MonoBehaviour[] { new GameObject("s").AddComponent<StructTest>(), new GameObject("b").AddComponent<Server>() })
		{
			System.Func<string, Vector3[]> cards = h => h.Select(c => (Vector3)t.CharToCard(c.ToString())).ToArray();
			System.Func<string, string> describe = h => { Vector3[] v = cards(h); return t.cardScore(v[0], v[1], v[2], v[3], v[4]) + " " + t.cardScoreDescription(v[0], v[1], v[2], v[3], v[4]); };
			Assert.Equal("115 Full House", describe("LYlMZ"));
			Assert.Equal("116 Four of a Kind", describe("MZmzL"));
			Assert.Equal("110 a Pair of 7s", describe("LFBSC"));
			Assert.Equal("78 High card Ace", describe("MBCDR"));
			Assert.Equal(1f, (float)t.fullhouse(9f, 5f, 9f, 5f, 5f));
			Assert.Equal(0f, (float)t.fullhouse(5f, 5f, 5f, 9f, 7f));
			Assert.Equal(1f, (float)t.straight(8f, 6f, 10f, 7f, 9f));
			Assert.Equal(0f, (float)t.straight(14f, 2f, 3f, 4f, 5f));
			Vector3[] f = cards("ACEGI");
			Assert.Equal(5f, (float)t.flush(f[0], f[1], f[2], f[3], f[4]));
			// CharToCard gives (rank 2..14, suit 1..4, 0), and numToChar is its inverse for 0..51.
			// Index 52 and "0" fall outside it.
			for (int i = 0; i < 52; i++) Assert.Equal(new Vector3(2 + i % 13, 1 + i / 13, 0), (Vector3)t.CharToCard((string)t.numToChar(i)));
			Assert.Equal("0", (string)t.numToChar(52));
			Assert.Equal(Vector3.zero, (Vector3)t.CharToCard("0"));
		}
	}

	[Fact]
	public void MillionsCurrencyFormat()
	{
		Start("Millions");
		SafeDoorForMillions door = Find<SafeDoorForMillions>("SafeDoor");
		Assert.Equal("$1,230,000", door.formatCurrency(1230000));
		Assert.Equal("$3,040,000", door.formatCurrency(3040000));
		Assert.Equal("$2,000,000", door.formatCurrency(2000000)); // a whole million
		Assert.Equal("$990,000", door.formatCurrency(990000));
	}
}
