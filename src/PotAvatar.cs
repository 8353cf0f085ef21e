/*
 * Holds a poker table's pot. collectMoney moves each round's bets from the seats into potAmount
 * and records the contributing seats in players. findHWinners, called by testWinners, scores every
 * seat still at status 1, splits the pot evenly among those tied for best, posts the result and
 * passes chip amounts and positions to ChipStack. reset then empties the pot and the seat list.
 * The on-screen label is refreshed through updatePotStats after each change to the amounts.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class PotAvatar : UnityEngine.MonoBehaviour{
	public SeatAvatar[] players;
	public int potAmount = 0;
	public int minBetAmount = 0;
	public UnityEngine.TextMesh potStats;
	public UnityEngine.GameObject potStatsBackdrop;
	public CardAttractor chipAttractor;
	public string deck;
	public NewCardScoring cardScoreThing;
	public Server brain;
	public UnityEngine.TextMesh gameInfo;
	public RandomSimon simon;
	public virtual void Start() {
		// Components are looked up by type name on this object and on scene objects found by name;
		// brain is only assigned when an object named Brain exists.
		this.chipAttractor = ((CardAttractor)(this.gameObject.GetComponent( "CardAttractor" )));
		UnityEngine.GameObject gameInfoObject = UnityEngine.GameObject.Find( "GameInfo" );
		this.gameInfo = ((UnityEngine.TextMesh)(gameInfoObject.GetComponent( "TextMesh" )));
		UnityEngine.GameObject deckObject = UnityEngine.GameObject.Find( " Deck" );
		this.cardScoreThing = ((NewCardScoring)(deckObject.GetComponent( "NewCardScoring" )));
		UnityEngine.GameObject brainObject = UnityEngine.GameObject.Find( "Brain" );
		if (brainObject) {
			{
				this.brain = ((Server)(brainObject.GetComponent( "Server" )));
			}
		}
	}
	/// <summary>
	/// Prepends digits from the right and a comma before every fourth one: "1234567" takes 7, 6, 5,
	/// then ",", then 4 and so on, giving "1,234,567". An empty string returns empty.
	/// </summary>
	public virtual string dollars(string input) {
		string commaString = string.Empty;
		int counter = 0;
		for (int ii = 0;(ii) < input.Length; ii++) {
			if (counter == 3) {
				counter = 0;
				commaString = "," + commaString;
			}
			counter++;
			commaString = input.Substring(input.Length - 1 - ii, 1) + commaString;
		}
		return commaString;
	}
	public virtual void updatePotStats() {
		// A zero or negative pot hides both the label text and its backdrop.
		if (this.potAmount > 0) {
			this.potStats.text = "$" + this.dollars(this.potAmount + string.Empty);
			this.potStatsBackdrop.SetActiveRecursively(true);
		} else {
			this.potStats.text = string.Empty;
			this.potStatsBackdrop.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// players becomes an empty array rather than null, so the loops over it and the check in
	/// testWinners keep working.
	/// </summary>
	public virtual void reset() {
		this.minBetAmount = 0;
		this.potAmount = 0;
		this.chipAttractor.setAmount(0);
		UnityScript.Lang.Array emptyPlayers = new UnityScript.Lang.Array();
		this.players = ((SeatAvatar[])(emptyPlayers.ToBuiltin( typeof( SeatAvatar ) )));
		this.updatePotStats();
	}
	public virtual void setPotAmount(int amt) {
		this.potAmount = amt;
		this.updatePotStats();
	}
	public virtual void setMinimumBetAmount(int amt) {
		this.minBetAmount = amt;
		this.updatePotStats();
	}
	public virtual void PotToPlayers(string xdata) {
		UnityEngine.MonoBehaviour.print("PotToPlayers says : " + xdata);
	}
	/// <summary>
	/// Returns 0 and does nothing when no seat has put money in; otherwise it pays out and resets,
	/// then returns 1.
	/// </summary>
	public virtual int testWinners() {
		if (this.players.Length == 0) {
			return 0;
		} else {
			this.findHWinners(1);
			this.reset();
			return 1;
		}
	}
	public virtual void setDeck(string newDeck) {
		this.deck = newDeck;
	}
	public virtual void findHWinners(int gid) {
		int bestIndex = 0;
		string HighestCardString = string.Empty;
		string bestHand = string.Empty;
		int howManyRemainingPlayers = 0;
		int kk = 0;
		// Counts seats at status 1; with one or none, no scoring happens and the pot goes to
		// whoever is left.
		for (; kk < this.players.Length; kk++) {
			if (this.players[kk] && this.players[kk].status() == 1) {
				howManyRemainingPlayers = howManyRemainingPlayers + 1;
			}
		}
		if (howManyRemainingPlayers > 1) {
			kk = 0;
			for (; kk < this.players.Length; kk++) {
				if (this.players[kk] && this.players[kk].status() == 1) {
					// The hand is the first five characters of deck followed by the seat's own
					// cards, so deck must hold at least five characters.
					string handCards = this.deck.Substring(0, 5);
					handCards = handCards + this.players[kk].cards();
					UnityEngine.MonoBehaviour.print("Cards testing for player " + kk + " are now are... " + handCards);
					string score = this.cardScoreThing.cardscore(handCards);
					// Only the first seven characters of the score act as the rank key; bestHand
					// starts empty, so the first scored seat always takes the lead.
					int result = this.isFirstHandLarger(score.Substring(0, 7), bestHand);
					if (result == 1) {
						bestHand = score;
						bestIndex = kk;
						string[] cardsInBestHandString = score.Split( new char[]{'|'} );
						// The second-to-last '|' field becomes the win-message text, e.g. "a|b|c|"
						// splits into four parts and yields "c".
						HighestCardString = cardsInBestHandString[cardsInBestHandString.Length - 2];
					} else {
						if (result == 0) {
							bestIndex = kk;
						}
					}
				}
			}
		}
		UnityScript.Lang.Array playersWithBestHand = new UnityScript.Lang.Array();
		// A second scoring pass collects every seat whose key equals the best one, so tied seats
		// share the pot.
		if (howManyRemainingPlayers > 1) {
			kk = 0;
			for (; kk < this.players.Length; kk++) {
				if (this.players[kk] && this.players[kk].status() == 1) {
					string handCards = this.deck.Substring(0, 5);
					handCards = handCards + this.players[kk].cards();
					string handScore = this.cardScoreThing.cardscore(handCards);
					if (bestHand.Substring(0, 7) == handScore.Substring(0, 7)) {
						playersWithBestHand.Push(this.players[kk]);
					}
				}
			}
		} else {
			// Everyone left wins, and HighestCardString stays empty, which selects the "took down"
			// wording.
			kk = 0;
			for (; kk < this.players.Length; kk++) {
				if (this.players[kk] && this.players[kk].status() == 1) {
					playersWithBestHand.Push(this.players[kk]);
				}
			}
		}
		UnityScript.Lang.Array positionsOfWinners = new UnityScript.Lang.Array();
		UnityScript.Lang.Array winningAmounts = new UnityScript.Lang.Array();
UnityEngine.Vector3 position;
		SeatAvatar myWinningPlayer = null;
		int winnerCount = playersWithBestHand.length;
		kk = 0;
		for (; kk < winnerCount; kk++) {
			object winnerEntry = playersWithBestHand[kk];
			if(!(winnerEntry is SeatAvatar)) winnerEntry = RuntimeServices.Coerce(winnerEntry, typeof(SeatAvatar));
			myWinningPlayer = (SeatAvatar)winnerEntry;
			position = myWinningPlayer.transform.position;
			positionsOfWinners.Push(position);
			// Integer division: a pot of 101 with two winners pays 50 each; matching indexes in
			// both arrays belong to the same winner.
			winningAmounts.Push(this.potAmount / winnerCount);
		}
		bool humanwon = false;
		kk = 0;
		string messageToDealer;
		for (; kk < playersWithBestHand.length; kk++) {
			object payoutEntry = playersWithBestHand[kk];
			if(!(payoutEntry is SeatAvatar)) payoutEntry = RuntimeServices.Coerce(payoutEntry, typeof(SeatAvatar));
			myWinningPlayer = (SeatAvatar)payoutEntry;
			// Seat 2, the player's, is the one treated as the human player for the mascot reaction.
			if (myWinningPlayer.mySeat == 2) {
				humanwon = true;
			}
			{
				myWinningPlayer.addMoneyToBalance(RuntimeServices.UnboxInt32(winningAmounts[kk]));
			}
			string winnerName = myWinningPlayer.xUsername();
			messageToDealer = null;
			if (HighestCardString == string.Empty) {
				messageToDealer = winnerName + " took down $" + winningAmounts[kk];
			} else {
				messageToDealer = winnerName + " won $" + winningAmounts[kk] + " with " + HighestCardString;
			}
			// Each message overwrites gameInfo, so after a tie the label shows the last winner's
			// message.
			if (this.brain) this.brain.dealerMessage(messageToDealer);
			if (this.gameInfo) this.gameInfo.text = messageToDealer;
		}
		if (this.simon) {
			// Any result without seat 2 among the winners counts as a loss for the mascot,
			// including a pot with no winners.
			if (!humanwon) {
				this.simon.lose();
			} else {
				this.simon.win();
			}
		}
		System.Array partingChips = positionsOfWinners.ToBuiltin( typeof( UnityEngine.Vector3 ) );
		System.Array partingChipAmounts = winningAmounts.ToBuiltin( typeof( int ) );
		ChipStack chipStack = ((ChipStack)(this.gameObject.GetComponent( "ChipStack" )));
		chipStack.hideShadow();
		chipStack.splitPot((int[])(partingChipAmounts), (UnityEngine.Vector3[])(partingChips));
	}
	/// <summary>
	/// Compares character by character over hand1's length and returns 1, -1 or 0 at the first
	/// difference, e.g. "B" against "A" gives 66 &gt; 65, so 1. hand2 must be at least as long as
	/// hand1 unless it is empty, which always returns 1.
	/// </summary>
	public virtual int isFirstHandLarger(string hand1, string hand2) {
		if (hand2.Length == 0) return 1;
		for (int ii = 0;(ii) < hand1.Length; ii++) {
			int number1 = 0;
			int number2 = 0;
			number1 = this.ASCIIcharToNum(hand1.Substring(ii, 1));
			number2 = this.ASCIIcharToNum(hand2.Substring(ii, 1));
			if (number1 > number2) {
				return 1;
			}
			if (number1 < number2) {
				return -1;
			}
		}
		return 0;
	}
	/// <summary>
	/// Letters and the symbols between 'Z' and 'a' map to their own code; any other character, such
	/// as a digit, maps to 65, so '7' ranks equal to 'A'.
	/// </summary>
	public virtual int ASCIIcharToNum(string myChar) {
		if (myChar != null && myChar.Length == 1 && myChar[0] >= 'A' && myChar[0] <= 'z') {
			return (int)myChar[0];
		}
		return 65;
	}
	public virtual bool collectMoney(SeatAvatar[] playerGroup) {
		// One billion marks "no active bet found"; otherwise it ends as the smallest positive bet
		// among seats with status above zero.
		this.minBetAmount = 1000000000;
		bool playerOutOfMoney = false;
		int totalBetted = 0;
		int totalBet = 0;
		int ii = 0;
		for (; ii < playerGroup.Length; ii++) {
			if (playerGroup[ii].myBet > 0) {
				if (playerGroup[ii].status() > 0) {
					this.minBetAmount = UnityEngine.Mathf.Min(playerGroup[ii].myBet, this.minBetAmount);
				}
				totalBetted = totalBetted + playerGroup[ii].myBet;
			}
		}
		if (this.minBetAmount == 1000000000) {
			this.minBetAmount = 0;
			return false;
		} else {
			ii = 0;
			for (; ii < playerGroup.Length; ii++) {
				if (playerGroup[ii].myBet > 0) {
					if (playerGroup[ii].status() > 0) {
						// Each active bettor puts in only the smallest active bet: bets of 100 and
						// 50 add 50 twice and leave 50 and 0 on the seats. Inactive seats give up
						// their whole bet.
						this.potAmount = this.potAmount + this.minBetAmount;
						playerGroup[ii].myBet = playerGroup[ii].myBet - this.minBetAmount;
						this.addPlayer(playerGroup[ii]);
					} else if (playerGroup[ii].myBet > 0) {
						this.potAmount = this.potAmount + playerGroup[ii].myBet;
						playerGroup[ii].myBet = 0;
					}
				}
			}
			ii = 0;
			// Returns true when any seat in the pot has a zero balance.
			for (; ii < this.players.Length; ii++) {
				if (this.players[ii].myBalance == 0) {
					playerOutOfMoney = true;
					totalBet = totalBet + this.players[ii].myBet;
				}
				if (this.players[ii].myBalance == 0) playerOutOfMoney = true;
			}
			ii = 0;
			for (; ii < playerGroup.Length; ii++) playerGroup[ii].giveMoneyToPot();
			this.updatePotStats();
			this.chipAttractor.setAmount(this.potAmount);
			this.chipAttractor.Attract();
			return playerOutOfMoney;
		}
	}
	/// <summary>
	/// A seat is added only once and goes to the front of players.
	/// </summary>
	public virtual void addPlayer(SeatAvatar playa) {
		bool front = true;
		int kk = 0;
		for (kk = 0;(kk) < this.players.Length; kk++) {
			if (this.players[kk] == playa) return;
		}
		UnityScript.Lang.Array result = new UnityScript.Lang.Array();
		if (front) result.Push(playa);
		for (kk = 0;(kk) < this.players.Length; kk++) {
			result.Push(this.players[kk]);
		}
		this.players = ((SeatAvatar[])(result.ToBuiltin( typeof( SeatAvatar ) )));
	}
	public virtual void ShowAmount(int amt) {
		UnityEngine.MonoBehaviour.print("pot avatar showing " + amt);
	}
	public virtual void Go() {
		UnityEngine.MonoBehaviour.print("Go!");
	}
	public virtual void Main() {
	}
}
