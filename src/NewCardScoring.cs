using System;
using UnityEngine;

/// <summary>
/// Scores hands for the table, the bots and the scoring workbench; it sits on " Deck".
/// </summary>
[Serializable]
public class NewCardScoring : MonoBehaviour {
	/// <summary>
	/// Scores the best five-card hand among deck letters: index i in "A..Za..z" is rank 2 + i % 13
	/// (14 the ace) of suit 1 + i / 13. Other characters, such as the '-' padding, repeats and cards
	/// past the seventh are skipped; with fewer than five cards all of them make the hand. Returns
	/// "KEY|CARDS|NAME|VALUE". KEY is seven characters that compare by code: the class ('a' + rank
	/// - 2 for a high card, then 'n' pair, 'o' two pair, 'p' three of a kind, 'q' straight, 'r'
	/// flush, 's' full house, 't' four of a kind, 'u' straight flush, 'v' royal flush), then the
	/// ranks that break ties as 'a' + rank - 2, bigger groups and higher ranks first, '-' for none.
	/// CARDS are the hand's letters in that order, NAME e.g. "a Pair of Kings", VALUE the code of
	/// the class. Kings over sevens with a two kicker, "LYFSA--", gives "olfa---|LYFSA|Two Pair|111".
	/// No card at all gives "-------|||45". The ace is high only, so A-2-3-4-5 is no straight.
	/// </summary>
	public virtual string cardscore(string cards) {
		string deck = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
		string[] rankNames = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "Jack", "Queen", "King", "Ace" };
		string[] handNames = { "Two Pair", "Three of a Kind", "Straight", "Flush", "Full House", "Four of a Kind",
			"Straight Flush", "Royal Flush" };
		string known = string.Empty;
		foreach (char c in cards)
			if (deck.IndexOf(c) >= 0 && known.IndexOf(c) < 0 && known.Length < 7)
				known += c;
		string best = "-------|||45";
		// Every choice of five known cards (or of all of them when fewer) as a bit mask.
		for (int mask = 0; mask < 1 << known.Length; mask++) {
			string hand = string.Empty;
			for (int i = 0; i < known.Length; i++)
				if ((mask >> i & 1) == 1) hand += known[i];
			if (hand.Length == 0 || hand.Length != Math.Min(5, known.Length)) continue;
			int[] count = new int[15];
			bool flush = hand.Length == 5;
			foreach (char c in hand) {
				count[2 + deck.IndexOf(c) % 13]++;
				flush &= deck.IndexOf(c) / 13 == deck.IndexOf(hand[0]) / 13;
			}
			string ranks = string.Empty, handCards = string.Empty;
			for (int n = 4; n >= 1; n--)
				for (int r = 14; r >= 2; r--)
					if (count[r] == n) {
						ranks += (char)('a' + r - 2);
						foreach (char c in hand)
							if (2 + deck.IndexOf(c) % 13 == r) handCards += c;
					}
			int top = ranks[0] - 'a' + 2;
			int first = count[top], second = ranks.Length > 1 ? count[ranks[1] - 'a' + 2] : 0;
			bool straight = ranks.Length == 5 && ranks[0] - ranks[4] == 4;
			char kind = straight && flush ? (top == 14 ? 'v' : 'u')
				: first == 4 ? 't' : first == 3 && second == 2 ? 's' : flush ? 'r' : straight ? 'q'
				: first == 3 ? 'p' : first == 2 && second == 2 ? 'o' : first == 2 ? 'n' : (char)('a' + top - 2);
			string key = (kind + ranks).PadRight(7, '-');
			if (string.CompareOrdinal(key, best.Substring(0, 7)) > 0) {
				string name = kind < 'n' ? "High card " + rankNames[top - 2]
					: kind == 'n' ? "a Pair of " + rankNames[top - 2] + "s" : handNames[kind - 'o'];
				best = key + "|" + handCards + "|" + name + "|" + (int)kind;
			}
		}
		return best;
	}
}
