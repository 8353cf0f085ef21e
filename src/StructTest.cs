/*
 * Scores a five-card poker hand in which each card is a Vector3 with the rank in x (2 to 14, where
 * 11 to 14 name Jack, Queen, King and Ace) and the suit row in y. CharToCard and numToChar convert
 * between a card index, a one-letter code and that vector. cardScore and cardScoreDescription run
 * the same chain of checks, from royal flush down to high card. Small helpers compare ranks or
 * suits and return counts or 1/0 flags as floats. The class has no fields, so its methods can be
 * called in any order.
 */
using System;
using UnityEngine;

[Serializable]
public class StructTest : MonoBehaviour {
    public virtual Vector3 CharToCard(string c) {
		var vecOutput = new Vector3();
		// Letters cover the 52 cards in blocks of 13: the block sets y from 1 to 4 and the place
		// in the block sets x from 2 to 14. For example, "A" gives (2,1), "M" gives (14,1) and "n"
		// gives (2,4). z is never set and stays 0.
		switch (c) {
		case "A":
			vecOutput.x = 2f;
			vecOutput.y = 1f;
			break;
		case "B":
			vecOutput.x = 3f;
			vecOutput.y = 1f;
			break;
		case "C":
			vecOutput.x = 4f;
			vecOutput.y = 1f;
			break;
		case "D":
			vecOutput.x = 5f;
			vecOutput.y = 1f;
			break;
		case "E":
			vecOutput.x = 6f;
			vecOutput.y = 1f;
			break;
		case "F":
			vecOutput.x = 7f;
			vecOutput.y = 1f;
			break;
		case "G":
			vecOutput.x = 8f;
			vecOutput.y = 1f;
			break;
		case "H":
			vecOutput.x = 9f;
			vecOutput.y = 1f;
			break;
		case "I":
			vecOutput.x = 10f;
			vecOutput.y = 1f;
			break;
		case "J":
			vecOutput.x = 11f;
			vecOutput.y = 1f;
			break;
		case "K":
			vecOutput.x = 12f;
			vecOutput.y = 1f;
			break;
		case "L":
			vecOutput.x = 13f;
			vecOutput.y = 1f;
			break;
		case "M":
			vecOutput.x = 14f;
			vecOutput.y = 1f;
			break;
		case "N":
			vecOutput.x = 2f;
			vecOutput.y = 2f;
			break;
		case "O":
			vecOutput.x = 3f;
			vecOutput.y = 2f;
			break;
		case "P":
			vecOutput.x = 4f;
			vecOutput.y = 2f;
			break;
		case "Q":
			vecOutput.x = 5f;
			vecOutput.y = 2f;
			break;
		case "R":
			vecOutput.x = 6f;
			vecOutput.y = 2f;
			break;
		case "S":
			vecOutput.x = 7f;
			vecOutput.y = 2f;
			break;
		case "T":
			vecOutput.x = 8f;
			vecOutput.y = 2f;
			break;
		case "U":
			vecOutput.x = 9f;
			vecOutput.y = 2f;
			break;
		case "V":
			vecOutput.x = 10f;
			vecOutput.y = 2f;
			break;
		case "W":
			vecOutput.x = 11f;
			vecOutput.y = 2f;
			break;
		case "X":
			vecOutput.x = 12f;
			vecOutput.y = 2f;
			break;
		case "Y":
			vecOutput.x = 13f;
			vecOutput.y = 2f;
			break;
		case "Z":
			vecOutput.x = 14f;
			vecOutput.y = 2f;
			break;
		case "a":
			vecOutput.x = 2f;
			vecOutput.y = 3f;
			break;
		case "b":
			vecOutput.x = 3f;
			vecOutput.y = 3f;
			break;
		case "c":
			vecOutput.x = 4f;
			vecOutput.y = 3f;
			break;
		case "d":
			vecOutput.x = 5f;
			vecOutput.y = 3f;
			break;
		case "e":
			vecOutput.x = 6f;
			vecOutput.y = 3f;
			break;
		case "f":
			vecOutput.x = 7f;
			vecOutput.y = 3f;
			break;
		case "g":
			vecOutput.x = 8f;
			vecOutput.y = 3f;
			break;
		case "h":
			vecOutput.x = 9f;
			vecOutput.y = 3f;
			break;
		case "i":
			vecOutput.x = 10f;
			vecOutput.y = 3f;
			break;
		case "j":
			vecOutput.x = 11f;
			vecOutput.y = 3f;
			break;
		case "k":
			vecOutput.x = 12f;
			vecOutput.y = 3f;
			break;
		case "l":
			vecOutput.x = 13f;
			vecOutput.y = 3f;
			break;
		case "m":
			vecOutput.x = 14f;
			vecOutput.y = 3f;
			break;
		case "n":
			vecOutput.x = 2f;
			vecOutput.y = 4f;
			break;
		case "o":
			vecOutput.x = 3f;
			vecOutput.y = 4f;
			break;
		case "p":
			vecOutput.x = 4f;
			vecOutput.y = 4f;
			break;
		case "q":
			vecOutput.x = 5f;
			vecOutput.y = 4f;
			break;
		case "r":
			vecOutput.x = 6f;
			vecOutput.y = 4f;
			break;
		case "s":
			vecOutput.x = 7f;
			vecOutput.y = 4f;
			break;
		case "t":
			vecOutput.x = 8f;
			vecOutput.y = 4f;
			break;
		case "u":
			vecOutput.x = 9f;
			vecOutput.y = 4f;
			break;
		case "v":
			vecOutput.x = 10f;
			vecOutput.y = 4f;
			break;
		case "w":
			vecOutput.x = 11f;
			vecOutput.y = 4f;
			break;
		case "x":
			vecOutput.x = 12f;
			vecOutput.y = 4f;
			break;
		case "y":
			vecOutput.x = 13f;
			vecOutput.y = 4f;
			break;
		case "z":
			vecOutput.x = 14f;
			vecOutput.y = 4f;
			break;
		// Any other string, including null, an empty string or a longer string, gives (0,0,0).
		default:
			vecOutput.x = 0f;
			vecOutput.y = 0f;
			break;
		}
		return vecOutput;
	}

    /// <summary>
    /// Takes the highest of the five values. The hand counts when high-1
    /// through high-4 are all present, e.g. 10,9,8,7,6 gives high 10 and needs 9,8,7,6. Returns 1
    /// or 0.
    /// </summary>
    public virtual float straight(float a, float b, float c, float d, float e) {
float output = 0f;
// The search starts at 0, so five cards of rank 0 give a highest of 0, then need -1 to -4 and
// never count.
float highest = 0f;
if (!(highest >= a)) {
highest = a;
}
if (!(highest >= b)) {
highest = b;
}
if (!(highest >= c)) {
highest = c;
}
if (!(highest >= d)) {
highest = d;
}
if (!(highest >= e)) {
highest = e;
}
// Only the run below the top card is tested, so an ace counts only at the top: 14,2,3,4,5 needs
// 13,12,11,10 and returns 0. A repeated rank leaves a gap, so 10,9,8,8,7 lacks 6 and returns 0.
if ((this.isfloathere(highest - 1, a, b, c, d, e) != 0 && this.isfloathere(highest - 2, a, b, c, d, e) != 0) && this.isfloathere(highest - 3, a, b, c, d, e) != 0 && this.isfloathere(highest - 4, a, b, c, d, e) != 0) {
output = 1f;
}
return output;
	}

    /// <summary>
    /// Returns one number whose order ranks the categories, from 118 for a royal flush down to 110
    /// for one pair. A high-card hand scores 65 plus its top rank minus 1, so an ace-high hand
    /// gives 78. Hands in any other category all get the same score, whatever their ranks.
    /// </summary>
    public virtual float cardScore(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
float HighCard = 0f;
float numPairs = 0f;
float score = 0f;
HighCard = this.highcard(a, b, c, d, e);
// pairs counts equal ranks over the ten card pairs: one pair gives 1, two pair 2, three of a kind
// 3, a full house 4 and four of a kind 6, since four cards make 6 pairs.
numPairs = this.pairs(a, b, c, d, e);
		// Order matters: a royal flush also passes the straight-flush, flush and straight tests,
		// so the best category is tried first. A full house counts 4 pairs and matches none of the
		// later 1, 2 or 3 tests, so it relies on the fullhouse check placed above them.
		if (this.royalflush(a, b, c, d, e) != 0) {
			score = 118f;
		}
		else if (this.straightflush(a, b, c, d, e) != 0) {
			score = 117f;
		}
		else if (numPairs == 6) {
			score = 116f;
		}
		else if (this.fullhouse(a.x, b.x, c.x, d.x, e.x) != 0) {
			score = 115f;
		}
		else if (this.flush(a, b, c, d, e) != 0) {
			score = 114f;
		}
		else if (this.straight(a.x, b.x, c.x, d.x, e.x) != 0) {
			score = 113f;
		}
		else if (numPairs == 3) {
			score = 112f;
		}
		else if (numPairs == 2) {
			score = 111f;
		}
		else if (numPairs == 1) {
			score = 110f;
		}
		else {
			score = 65f + (HighCard - 1f);
		}
		return score;
	}

    /// <summary>
    /// Runs the same checks in the same order as cardScore and returns a category name in place of
    /// a score, so the two chains must be changed together.
    /// </summary>
    public virtual string cardScoreDescription(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
string HighCardDesciption = String.Empty;
float numPairs = 0f;
string output = String.Empty;
HighCardDesciption = this.highcardDescription(a, b, c, d, e);
numPairs = this.pairs(a, b, c, d, e);
// Picks the first of a, b or c whose rank appears again in the hand, otherwise d. In a one-pair
// hand where none of a, b or c is paired, the pair must be d and e, so 3,9,7,K,K picks d. Paired
// kings then read "a Pair of Kings" and paired sixes "a Pair of 6s".
Vector3 pairCard = this.numclones(a.x, b.x, c.x, d.x, e.x) != 0 ? a : this.numclones(b.x, a.x, c.x, d.x, e.x) != 0 ? b : this.numclones(c.x, a.x, b.x, d.x, e.x) != 0 ? c : d;
		if (this.royalflush(a, b, c, d, e) != 0) {
			output = "Royal Flush";
		}
		else if (this.straightflush(a, b, c, d, e) != 0) {
			output = "Straight Flush";
		}
		else if (numPairs == 6) {
			output = "Four of a Kind";
		}
		else if (this.fullhouse(a.x, b.x, c.x, d.x, e.x) != 0) {
			output = "Full House";
		}
		else if (this.flush(a, b, c, d, e) != 0) {
			output = "Flush";
		}
		else if (this.straight(a.x, b.x, c.x, d.x, e.x) != 0) {
			output = "Straight";
		}
		else if (numPairs == 3) {
			output = "Three of a Kind";
		}
		else if (numPairs == 2) {
			output = "Two Pair";
		}
		else if (numPairs == 1) {
			// For a pair, the word comes from the paired card, not from the highest card.
			output = "a Pair of " + this.highcardDescription(pairCard, pairCard, pairCard, pairCard, pairCard) + "s";
		}
		else {
			// For example "High card King" or "High card 9".
			output = "High card " + HighCardDesciption;
		}
		return output;
	}

    /// <summary>
    /// Runs through the same letter order as CharToCard: 0 to 51 gives "A" to "Z", then "a" to "z".
    /// Index i therefore lands on rank 2 + i mod 13 and suit row 1 + i / 13, so 13 gives "N", which
    /// CharToCard reads as (2,2). A fractional or out-of-range number gives "0", which CharToCard
    /// turns into (0,0,0).
    /// </summary>
    public virtual string numToChar(float num) {
string char1 = null;
switch (num) {
	case 0:
		char1 = "A";
		break;
	case 1:
		char1 = "B";
		break;
	case 2:
		char1 = "C";
		break;
	case 3:
		char1 = "D";
		break;
	case 4:
		char1 = "E";
		break;
	case 5:
		char1 = "F";
		break;
	case 6:
		char1 = "G";
		break;
	case 7:
		char1 = "H";
		break;
	case 8:
		char1 = "I";
		break;
	case 9:
		char1 = "J";
		break;
	case 10:
		char1 = "K";
		break;
	case 11:
		char1 = "L";
		break;
	case 12:
		char1 = "M";
		break;
	case 13:
		char1 = "N";
		break;
	case 14:
		char1 = "O";
		break;
	case 15:
		char1 = "P";
		break;
	case 16:
		char1 = "Q";
		break;
	case 17:
		char1 = "R";
		break;
	case 18:
		char1 = "S";
		break;
	case 19:
		char1 = "T";
		break;
	case 20:
		char1 = "U";
		break;
	case 21:
		char1 = "V";
		break;
	case 22:
		char1 = "W";
		break;
	case 23:
		char1 = "X";
		break;
	case 24:
		char1 = "Y";
		break;
	case 25:
		char1 = "Z";
		break;
	case 26:
		char1 = "a";
		break;
	case 27:
		char1 = "b";
		break;
	case 28:
		char1 = "c";
		break;
	case 29:
		char1 = "d";
		break;
	case 30:
		char1 = "e";
		break;
	case 31:
		char1 = "f";
		break;
	case 32:
		char1 = "g";
		break;
	case 33:
		char1 = "h";
		break;
	case 34:
		char1 = "i";
		break;
	case 35:
		char1 = "j";
		break;
	case 36:
		char1 = "k";
		break;
	case 37:
		char1 = "l";
		break;
	case 38:
		char1 = "m";
		break;
	case 39:
		char1 = "n";
		break;
	case 40:
		char1 = "o";
		break;
	case 41:
		char1 = "p";
		break;
	case 42:
		char1 = "q";
		break;
	case 43:
		char1 = "r";
		break;
	case 44:
		char1 = "s";
		break;
	case 45:
		char1 = "t";
		break;
	case 46:
		char1 = "u";
		break;
	case 47:
		char1 = "v";
		break;
	case 48:
		char1 = "w";
		break;
	case 49:
		char1 = "x";
		break;
	case 50:
		char1 = "y";
		break;
	case 51:
		char1 = "z";
		break;
	default:
		char1 = "0";
		break;
}
		return char1;
	}
    /// <summary>
    /// Returns the largest x of the five cards; because the search starts at 0, the result is never
    /// below 0.
    /// </summary>
    public virtual float highcard(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
float HighestENum = 0f;
if (!(HighestENum >= a.x)) {
HighestENum = a.x;
}
if (!(HighestENum >= b.x)) {
HighestENum = b.x;
}
if (!(HighestENum >= c.x)) {
HighestENum = c.x;
}
if (!(HighestENum >= d.x)) {
HighestENum = d.x;
}
if (!(HighestENum >= e.x)) {
HighestENum = e.x;
}
return HighestENum;
	}
    /// <summary>
    /// Repeats highcard's search, then names ranks 14, 13, 12 and 11 as Ace, King, Queen and Jack.
    /// Any other rank is written as its number, so 7 becomes "7".
    /// </summary>
    public virtual string highcardDescription(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
string type = null;
float HighestENum = 0f;
if (!(HighestENum >= a.x)) {
HighestENum = a.x;
}
if (!(HighestENum >= b.x)) {
HighestENum = b.x;
}
if (!(HighestENum >= c.x)) {
HighestENum = c.x;
}
if (!(HighestENum >= d.x)) {
HighestENum = d.x;
}
if (!(HighestENum >= e.x)) {
HighestENum = e.x;
}
if (HighestENum == 14) {
type = "Ace";
}
else if (HighestENum == 13) {
type = "King";
}
else if (HighestENum == 12) {
type = "Queen";
}
else if (HighestENum == 11) {
type = "Jack";
}
else {
type = String.Empty + HighestENum;
}
return type;
	}
    /// <summary>
    /// Returns 9 or 0, not 1 or 0, and callers here only compare it with 0. The comparison with 5
    /// is there because flush reports success as 5.
    /// </summary>
    public virtual float straightflush(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
float t = 0f;
t = this.flush(a, b, c, d, e);
		if (t == 5f && this.straight(a.x, b.x, c.x, d.x, e.x) == 1) {
			t = 9f;
		}
		else {
			t = 0f;
		}
		return t;
	}

    /// <summary>
    /// Because straight needs the four ranks below the top card, a straight that contains 14 must
    /// run from 10 to 14. The extra isfloathere test therefore keeps only ace-high straight
    /// flushes.
    /// </summary>
    public virtual float royalflush(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
float t = 0f;
if ((this.flush(a, b, c, d, e) == 5f && this.straight(a.x, b.x, c.x, d.x, e.x) == 1) && this.isfloathere(14, a.x, b.x, c.x, d.x, e.x) != 0) {
t = 1f;
}
return t;
	}
    /// <summary>
    /// Suits are ignored; only x is compared.
    /// </summary>
    public virtual float pairs(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
float output = 0f;
if (a.x == b.x) {
++output;
}
if (a.x == c.x) {
++output;
}
if (a.x == d.x) {
++output;
}
if (a.x == e.x) {
++output;
}
if (b.x == c.x) {
++output;
}
if (b.x == d.x) {
++output;
}
if (b.x == e.x) {
++output;
}
if (c.x == d.x) {
++output;
}
if (c.x == e.x) {
++output;
}
if (d.x == e.x) {
++output;
}
return output;
	}

    /// <summary>
    /// Returns 5 when all five y values match, otherwise 0.
    /// </summary>
    public virtual float flush(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e) {
float output = 0f;
if ((((a.y == b.y) && (b.y == c.y)) && (c.y == d.y)) && (d.y == e.y)) {
output = 5f;
}
return output;
	}

    /// <summary>
    /// clones is how many other cards share a's rank. If a sits in a three, the first different
    /// card must appear twice among b to e. If a sits in a pair, it must appear three times.
    /// newcard is itself one of b to e and is counted, so for 5,5,5,9,9 clones is 2, newcard is 9,
    /// and 9 occurs twice in 5,5,9,9, giving 1. A clone count of 0, 3 or 4 cannot occur in a full
    /// house and returns 0.
    /// </summary>
    public virtual float fullhouse(float a, float b, float c, float d, float e) {
float output = 0f;
float newcard = 0f;
float clones = 0f;
clones = this.numclones(a, b, c, d, e);
if (clones == 2) {
newcard = this.firstnotthis(a, b, c, d, e);
if (this.numclones(newcard, b, c, d, e) == 2) {
output = 1f;
}
}
else if (clones == 1) {
newcard = this.firstnotthis(a, b, c, d, e);
if (this.numclones(newcard, b, c, d, e) == 3) {
output = 1f;
}
}
		return output;
	}

    /// <summary>
    /// Returns 1 when x equals any of the five values, otherwise 0. It uses exact float equality,
    /// which holds for the whole-number ranks that CharToCard produces.
    /// </summary>
    public virtual float isfloathere(float x, float a, float b, float c, float d, float e) {
float output = 0f;
if ((((x == a || x == b) || x == c) || x == d) || x == e) {
output = 1f;
}
return output;
	}
    /// <summary>
    /// Returns the first of b to e that differs from a, or 0 when all of them equal a.
    /// </summary>
    public virtual float firstnotthis(float a, float b, float c, float d, float e) {
float output = 0f;
if (a != b) {
output = b;
}
else if (a != c) {
output = c;
}
else if (a != d) {
output = d;
}
else if (a != e) {
output = e;
}
return output;
	}
    /// <summary>
    /// Counts how many of b to e equal a, from 0 to 4; a itself is not counted.
    /// </summary>
    public virtual float numclones(float a, float b, float c, float d, float e) {
float output = 0f;
if (a == b) {
++output;
}
if (a == c) {
++output;
}
if (a == d) {
++output;
}
if (a == e) {
++output;
}
return output;
	}
}
