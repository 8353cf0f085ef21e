/*
 * Holds table state for a ten-seat hold'em-style card game in a Unity scene and drives it from
 * three places: keyboard input in Update, a round state machine in Possibly_Increment_Round, and
 * turn rotation in WhoGoesNext and nextTurn. Seats are reached two ways, through the players array
 * indexed by seat number and through ten named SeatAvatar fields that the string-seat handlers map
 * from "0" to "9". The state machine, turn rotation and betting checks share theRound,
 * justchecked, extraRoundGiven, timeout, maxBetSoFar, currentPlayer and dealer. Outgoing messages
 * are pipe-separated strings passed to mySocketSend, which here only prints them, and many hooks
 * likewise only log.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable()]
public partial class CardBrain : MonoBehaviour
{
	public string theFileName = "example.txt";

	/// <summary>
	/// Seat index that the right-arrow key advances and hands the turn to, wrapping at
	/// players.Length independently of currentPlayer.
	/// </summary>
	public int pf = 0;

	/// <summary>
	/// The local player's seat index, with -1 meaning not seated; chooseXSeat copies it into
	/// pendingseat when set.
	/// </summary>
	public int seat = -1;

	/// <summary>
	/// Seat awaiting confirmation, with -1 meaning none; maybehide clears it back to -1 once it
	/// matches, so the menu opens only once per pending seat.
	/// </summary>
	public int pendingseat = -1;

	public bool showmenu = false;

	public string dataStream;

	public string seatList = "";

	public SeatAvatar seatAvatarOne;

	public SeatAvatar seatAvatarTwo;

	public SeatAvatar seatAvatarThree;

	public SeatAvatar seatAvatarFour;

	public SeatAvatar seatAvatarFive;

	public SeatAvatar seatAvatarSix;

	public SeatAvatar seatAvatarSeven;

	public SeatAvatar seatAvatarEight;

	public SeatAvatar seatAvatarNine;

	public SeatAvatar seatAvatarTen;

	/// <summary>
	/// Indexed by seat number, and its length sets every wrap bound; an empty or destroyed entry
	/// tests false and counts as a free seat in chooseSeat and as skipped in the counting loops.
	/// </summary>
	public SeatAvatar[] players;

	/// <summary>
	/// Dealer marker that showBuck moves onto the seat at index dealer.
	/// </summary>
	public GameObject buck;

	public SeatAvatar dealerAvatar;

	public SeatAvatar cardAvatar;

	public PotAvatar potAvatar;

	public GUIText displayBox;

	public GameObject spotlight;

	public bool isMoving = false;

	public int dealer;

	public int pbal;

	public int balance;

	public int bank;

	public int gameID;

	public string blindsontable = "false";

	public int blindMod;

	public int maxBet;

	public bool autoblindVar = false;

	public int currentRound;

	public int pot;

	public bool dealtpockets = false;

	public string gTurn;

	public string gRiver;

	public bool sitOut;

	public string alist;

	public int PlayerID;

	public string seatingChart;

	public bool havereadseats;

	public string gFlop;

	public string gCards;

	public string tflop;

	public string tturn;

	public string triver;

	public string[] handArray;

	/// <summary>
	/// Lines produced by updateText; currentLine indexes into it and is reset to 0 whenever new
	/// text is loaded.
	/// </summary>
	public string[] conversation;

	public int currentLine;

	public string doogle = "";

	public string rootSpeed = "";

	public string rootState = "";

	/// <summary>
	/// Must be true for the betting rounds 2, 4, 6 and 8 to advance when not all bets are in; the
	/// state machine clears it on several transitions.
	/// </summary>
	public bool justchecked = false;

	/// <summary>
	/// Deadline set to Time.time plus 30 seconds on most round transitions.
	/// </summary>
	public float timesupat;

	public int raiseCount;

	/// <summary>
	/// Read by position only: characters 0 to 2 are printed as the flop, index 3 as the turn and
	/// index 4 as the river, so it needs at least five characters.
	/// </summary>
	public string flop = "ABCDF";

	/// <summary>
	/// Countdown used by round 10: zero triggers findHWinner and reloads 7, values of 5 or more
	/// drop by one per call, and anything between moves on to round 11.
	/// </summary>
	public float timeout;

	/// <summary>
	/// extraRoundGiven becomes true only when awardExtraRound names this seat, and round 2 needs it
	/// before moving bets to the pot; round 11 clears it.
	/// </summary>
	public int extraRoundSeat = -1;

	public bool extraRoundGiven = false;

	/// <summary>
	/// Only style 0 compares bets in allBetsAreIn; any other value makes every betting round count
	/// as complete.
	/// </summary>
	public int style = 0;

	public int currentPlayer;

	/// <summary>
	/// State of the hand, 0 to 11, advanced one step per Possibly_Increment_Round call and reset to
	/// 0 after round 11.
	/// </summary>
	public int theRound = 0;

	public int mbet = 5;

	public int lbet = 10;

	/// <summary>
	/// Bet level that every active seat with money left must reach for allBetsAreIn to return true.
	/// </summary>
	public int maxBetSoFar;

	public int goesFirst;

	public CardBrain()
	{
	}

	/// <summary>
	/// Empty text leaves the previous conversation in place; otherwise the text is split on newline
	/// characters only, so any carriage returns stay at the ends of lines.
	/// </summary>
	public virtual void updateText(string dText)
	{
		if (dText.Length > 0)
		{
			conversation = dText.Split(char.Parse("\n"));
			currentLine = 0;
		}
	}

	/// <summary>
	/// Loads a TextAsset from a Resources path and hands its text to updateText; a null or empty
	/// tag and a failed load each just log a message.
	/// </summary>
	public virtual void loadAndShow(string theTag)
	{
		if (!string.IsNullOrEmpty(theTag))
		{
			if (theTag != string.Empty)
			{
				var textAsset = (TextAsset)Resources.Load(theTag, typeof(TextAsset));
				if (!textAsset)
				{
					print("I tried to load " + theTag + " and it failed. So you get nothing.");
				}
				else
				{
					updateText(textAsset.text);
				}
			}
		}
		else
		{
			print("theTag is empty for loadAndShow. So you get nothing.");
		}
	}

	public virtual void Update()
	{
		// Up arrow rotates the dealer one seat, wrapping from the last index to 0, then moves the
		// buck there.
		if (Input.GetKeyUp(KeyCode.UpArrow))
		{
			dealer++;
			if (dealer >= players.Length)
			{
				dealer = 0;
			}
			showBuck();
		}
		// Down arrow advances the state machine by one step, through serverIdle.
		if (Input.GetKeyUp(KeyCode.DownArrow))
		{
			serverIdle();
		}
		// Right arrow first moves currentPlayer and the spotlight through nextTurn, then advances
		// pf and moves the spotlight again, so the spotlight ends on pf; the seat at pf must be
		// occupied.
		if (Input.GetKeyUp(KeyCode.RightArrow))
		{
			nextTurn(0);
			pf++;
			if (pf >= players.Length)
			{
				pf = 0;
			}
			var playerObject = gameObjectForPlayer(pf);
			var avatar = (SeatAvatar)playerObject.GetComponent("SeatAvatar");
			avatar.yourTurn("A", 5);
			moveSpotlight(pf);
		}
	}

	/// <summary>
	/// Shows the line at currentLine without its first two characters, so each line needs at least
	/// two characters; currentLine is not advanced here.
	/// </summary>
	public virtual void showNextLine()
	{
		string line = conversation[currentLine];
		if (displayBox)
		{
			displayBox.text = line.Substring(2, line.Length - 2);
		}
	}

	/// <summary>
	/// Never overwrites an occupied seat: it returns false and leaves players unchanged, and only
	/// an empty slot takes the avatar and returns true.
	/// </summary>
	public virtual bool chooseSeat(int seatNum, SeatAvatar who)
	{
		bool seated;
		if (players[seatNum])
		{
			seated = false;
		}
		else
		{
			players[seatNum] = who;
			seated = true;
		}
		return seated;
	}

	public virtual void clearSeat()
	{
		pendingseat = -1;
	}

	/// <summary>
	/// Remembers the current seat as pending, then hides all ten seat avatars, using seat one's
	/// active flag to decide whether they are currently shown.
	/// </summary>
	public virtual void chooseXSeat(object tableBalance)
	{
		if (seat != -1)
		{
			pendingseat = seat;
		}
		if (seatAvatarOne.gameObject.active)
		{
			seatAvatarOne.gameObject.active = false;
			seatAvatarTwo.gameObject.active = false;
			seatAvatarThree.gameObject.active = false;
			seatAvatarFour.gameObject.active = false;
			seatAvatarFive.gameObject.active = false;
			seatAvatarSix.gameObject.active = false;
			seatAvatarSeven.gameObject.active = false;
			seatAvatarEight.gameObject.active = false;
			seatAvatarNine.gameObject.active = false;
			seatAvatarTen.gameObject.active = false;
		}
	}

	/// <summary>
	/// Snaps the spotlight to the seat's object position; the seat must be occupied.
	/// </summary>
	public virtual void moveSpotlight(int who)
	{
		print("moving player spotlight to seat " + who);
		var playerObject = gameObjectForPlayer(who);
		spotlight.transform.position = playerObject.transform.position;
	}

	public virtual void openThis(int thisPlayer, string amount, string bankAfter)
	{
		print("player " + thisPlayer + " opens with " + amount + " with a bank of " + bankAfter);
	}

	public virtual void ChatboxMessage(string message)
	{
		print("Dealer --> " + message);
	}

	public virtual void dealerMessage(string message)
	{
		print("Dealer --> " + message);
	}

	public virtual void showTen()
	{
		print("Ten seconds remaining...");
	}

	public virtual void showFive()
	{
		print("Five seconds remaining...");
	}

	public virtual void showBlindControls()
	{
		print("Display Blind controls");
	}

	public virtual void showOpenControls()
	{
		print("Display Open controls");
	}

	public virtual void showFXRControls()
	{
		print("Display Fold, X, Raise controls");
	}

	public virtual void showFCRControls()
	{
		print("Display Fold, Check, Raise controls");
	}

	public virtual void showFCXControls()
	{
		print("Display Fold, Check, X controls");
	}

	public virtual void showEndControls()
	{
		print("Display End controls");
	}

	public virtual void showSitControls()
	{
		print("You sat down. Reset controls");
	}

	public virtual void updatePot(int amount)
	{
		print("The Pot now stands at " + amount);
	}

	public virtual void hideOptions()
	{
		print("hide options");
	}

	public virtual void removeUser(int id)
	{
		print("remove user at seat " + id);
	}

	/// <summary>
	/// Grants the extra round only to the seat stored in extraRoundSeat; calls for other seats
	/// change nothing.
	/// </summary>
	public virtual void awardExtraRound(int seat)
	{
		if (extraRoundSeat == seat)
		{
			extraRoundGiven = true;
		}
	}

	/// <summary>
	/// Handles the command and then advances the turn to the next eligible seat, in that order.
	/// </summary>
	public virtual void takeAction(string str)
	{
		clientHandleCommand(str);
		nextTurn(gameID);
	}

	public virtual void maybehide(object seat)
	{
		// pendingseat is an int and seat an object, so the runtime's loose equality compares them.
		if (RuntimeServices.EqualityOperator(pendingseat, seat))
		{
			print("show seat options");
			showmenu = true;
			pendingseat = -1;
		}
	}

	public virtual void maybeshow(object seat)
	{
		print("I have no idea.");
	}

	public virtual void updateBalance(int theBalance)
	{
		print("player balance is: " + theBalance);
	}

	public virtual void updateBank()
	{
		print("bank balance is: " + bank);
	}

	public virtual void openBetting()
	{
		// A null PlayerName also differs from string.Empty, so only an empty name suppresses the
		// message.
		if (PlayerName != string.Empty)
		{
			// Message layout: "G", then PlayerID, ArrayLoc, gameID and a trailing 0, separated by
			// pipes.
			mySocketSend("G" + PlayerID + "|" + ArrayLoc + "|" + gameID + "|0");
			print("sit down");
		}
	}

	public string PlayerName;

	public virtual void createuser(object user, object pass, object email)
	{
	}

	/// <summary>
	/// All outgoing messages pass through here; this version only logs them with a "send" prefix.
	/// </summary>
	public virtual void mySocketSend(string msg)
	{
		print("send" + msg);
	}

	public virtual void leaveTable()
	{
		print("Leave table");
	}

	public virtual void blind()
	{
		print("blind");
	}

	public virtual void chat(string words)
	{
		if (words != string.Empty)
		{
			// The chat text is placed as-is as the fourth pipe-separated field, before the
			// trailing 0.
			mySocketSend("X" + PlayerID + "|" + ArrayLoc + "|" + gameID + "|" + words + "|0");
		}
	}

	public virtual void loadRoom()
	{
		print("load room");
	}

	public string ArrayLoc;

	/// <summary>
	/// playerseat is matched by loose equality against the local seat and against the strings "0"
	/// to "9", with "0" mapping to seatAvatarOne through "9" mapping to seatAvatarTen.
	/// </summary>
	public virtual void showthecards(object playerseat, string cards, object score, int longScore)
	{
		if (RuntimeServices.EqualityOperator(playerseat, seat))
		{
			print("set up these cards for this player.");
		}
		if (RuntimeServices.EqualityOperator(playerseat, "0"))
		{
			// DontRequireReceiver means an avatar with no matching handler silently ignores each
			// of these four messages.
			seatAvatarOne.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarOne.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarOne.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarOne.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "1"))
		{
			seatAvatarTwo.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarTwo.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarTwo.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarTwo.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "2"))
		{
			seatAvatarThree.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarThree.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarThree.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarThree.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "3"))
		{
			seatAvatarFour.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarFour.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarFour.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarFour.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "4"))
		{
			seatAvatarFive.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarFive.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarFive.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarFive.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "5"))
		{
			seatAvatarSix.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarSix.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarSix.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarSix.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "6"))
		{
			seatAvatarSeven.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarSeven.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarSeven.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarSeven.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "7"))
		{
			seatAvatarEight.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarEight.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarEight.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarEight.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "8"))
		{
			seatAvatarNine.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarNine.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarNine.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarNine.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "9"))
		{
			seatAvatarTen.SendMessage("showXCard", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarTen.SendMessage("morphShow", 0, SendMessageOptions.DontRequireReceiver);
			seatAvatarTen.SendMessage("showScore", score, SendMessageOptions.DontRequireReceiver);
			seatAvatarTen.SendMessage("longScore", longScore, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void wipeCards()
	{
		print("wipe the cards...");
	}

	public virtual void loadFlop(string cards)
	{
		print("load the flop..." + cards);
	}

	public virtual void doThis(object theData)
	{
		// Same layout as the other messages, but with "h" and theData in the slot where the others
		// put gameID.
		mySocketSend("h" + PlayerID + "|" + ArrayLoc + "|" + theData + "|0");
	}

	/// <summary>
	/// Throws if the seat is empty, so callers must pass an occupied seat index.
	/// </summary>
	public virtual GameObject gameObjectForPlayer(int who)
	{
		return players[who].gameObject;
	}

	public virtual Vector3 positionForPlayer(int who)
	{
		var playerObject = gameObjectForPlayer(who);
		// A missing or destroyed seat object tests false, giving Vector3.zero instead of a
		// position.
		var position = playerObject ? (playerObject.transform.position) : (Vector3.zero);
		return position;
	}

	public virtual void showBuck()
	{
		buck.transform.position = positionForPlayer(dealer);
		print("Show the buck at seat " + dealer);
	}

	public virtual void shuffleCards()
	{
		print("show shuffling cards animation...");
	}

	public virtual void loadTurn(object cards)
	{
		print("load the turn cards..." + cards);
	}

	public virtual void loadRiver(object cards)
	{
		print("load the river cards..." + cards);
	}

	public virtual void clearCardBacks()
	{
		print("clear card backs");
	}

	/// <summary>
	/// Resets the score shown on every named seat avatar to 0.
	/// </summary>
	public virtual void clearScores()
	{
		seatAvatarOne.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarOne.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarTwo.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarThree.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarFour.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarFive.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarSix.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarSeven.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarEight.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarNine.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
		seatAvatarTen.SendMessage("setScore", 0, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The local player gets an extra message when the folded seat equals this.seat; every seat
	/// gets the general fold log.
	/// </summary>
	public virtual void folduser(object seat)
	{
		if (RuntimeServices.EqualityOperator(seat, this.seat))
		{
			print("fold the current user. Yes, you folded.");
		}
		print("fold this player:" + seat + " for round " + currentRound);
	}

	public virtual void SplitPot(object numPots)
	{
		print("split the pot");
	}

	public virtual void seeThis(int thisPlayer, string amount, string bankAfter)
	{
		print("player " + thisPlayer + " sees " + amount + " and " + bankAfter);
	}

	public virtual void raiseThis(int thisPlayer, string amount, string bankAfter)
	{
		print("player " + thisPlayer + " raised " + amount + " and " + bankAfter);
	}

	public virtual void muckuser(int seat)
	{
	}

	/// <summary>
	/// The string seat "0" to "9" picks the named avatar, and username and balance are coerced to
	/// strings; the seat is passed on as an int, and the last two arguments are always 0.
	/// </summary>
	public virtual void seatMeBad(object username, object balance, object playerseat, object bet, object active)
	{
		if (RuntimeServices.EqualityOperator(playerseat, "0"))
		{
			seatAvatarOne.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "1"))
		{
			seatAvatarTwo.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "2"))
		{
			seatAvatarThree.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "3"))
		{
			seatAvatarFour.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "4"))
		{
			seatAvatarFive.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "5"))
		{
			seatAvatarSix.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "6"))
		{
			seatAvatarSeven.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "7"))
		{
			seatAvatarEight.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "8"))
		{
			seatAvatarNine.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
		if (RuntimeServices.EqualityOperator(playerseat, "9"))
		{
			seatAvatarTen.seatMe((string)RuntimeServices.Coerce(username, typeof(string)), (string)RuntimeServices.Coerce(balance, typeof(string)), RuntimeServices.UnboxInt32(playerseat), 0, 0);
		}
	}

	public virtual void showcardsifneeded()
	{
		print("show cards for this player ");
	}

	/// <summary>
	/// Returns "Guest" for any ID outside 0 to 9; otherwise it asks the matching named avatar for
	/// its name.
	/// </summary>
	public virtual string usernamefromid(int theID)
	{
		var username = "Guest";
		if (theID == 0)
		{
			username = seatAvatarOne.xUsername();
		}
		if (theID == 1)
		{
			username = seatAvatarTwo.xUsername();
		}
		if (theID == 2)
		{
			username = seatAvatarThree.xUsername();
		}
		if (theID == 3)
		{
			username = seatAvatarFour.xUsername();
		}
		if (theID == 4)
		{
			username = seatAvatarFive.xUsername();
		}
		if (theID == 5)
		{
			username = seatAvatarSix.xUsername();
		}
		if (theID == 6)
		{
			username = seatAvatarSeven.xUsername();
		}
		if (theID == 7)
		{
			username = seatAvatarEight.xUsername();
		}
		if (theID == 8)
		{
			username = seatAvatarNine.xUsername();
		}
		if (theID == 9)
		{
			username = seatAvatarTen.xUsername();
		}
		return username;
	}

	/// <summary>
	/// Same layout as openBetting but with a lowercase "g" prefix.
	/// </summary>
	public virtual void catchup()
	{
		mySocketSend("g" + PlayerID + "|" + ArrayLoc + "|" + gameID + "|0");
	}

	public virtual void timedout()
	{
		dealerMessage("Internet connection appears to have closed.");
	}

	public virtual void serverHandleCommand(string theCommand)
	{
	}

	public virtual void movemoneytopot(int gid)
	{
	}

	public virtual int moneyontable(int gid)
	{
		return 0;
	}

	/// <summary>
	/// Example with maxBetSoFar 10: an active seat holding 20 with 5 bet makes this false, while
	/// the same seat with a balance of 0 is skipped, so all-in players never hold up the round.
	/// </summary>
	public virtual bool allBetsAreIn(int gid)
	{
		var allIn = true;
		if (style == 0)
		{
			var highestBet = maxBetSoFar;
			for (int i = 0; i < players.Length; i++)
			{
				if (players[i] && (players[i].status() == 1 && (players[i].balance() > 0 && players[i].betAmount() < highestBet)))
				{
					allIn = false;
					break;
				}
			}
		}
		return allIn;
	}

	public virtual bool blindsPlaced(int gameID)
	{
		print("Are the blinds placed?");
		return true;
	}

	public virtual void dealPocketcards(int gameID)
	{
		print("deal the pocket cards for this room.");
	}

	public virtual void resetHPlayerInfo(int gid)
	{
		print("reset holdem player info");
	}

	public virtual void ShowSingleWinner(int gid)
	{
		movemoneytopot(gid);
		if (allInPresent(gid) != false)
		{
			if (theRound < 5)
			{
			}
		}
	}

	public virtual void findHWinner(int gid)
	{
		print("find the holdem winner");
	}

	/// <summary>
	/// Counts occupied seats whose status is 1, regardless of balance.
	/// </summary>
	public virtual int activePlayerCount(int gid)
	{
		int i;
		var count = 0;
		for (i = 0; i < players.Length; i++)
		{
			if (players[i] && players[i].status() == 1)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Like activePlayerCount but also requires a positive balance, so all-in players are left out.
	/// </summary>
	public virtual int activeNonAllInPlayerCount(int gid)
	{
		int i;
		var count = 0;
		for (i = 0; i < players.Length; i++)
		{
			if (players[i] && (players[i].status() == 1 && players[i].balance() > 0))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Checks the ten named avatars, not the players array, and returns true at the first one with
	/// status 1 and a zero balance.
	/// </summary>
	public virtual bool allInPresent(int gid)
	{
		SeatAvatar avatar = null;
		if (seatAvatarOne)
		{
			avatar = seatAvatarOne;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarTwo)
		{
			avatar = seatAvatarTwo;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarThree)
		{
			avatar = seatAvatarThree;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarFour)
		{
			avatar = seatAvatarFour;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarFive)
		{
			avatar = seatAvatarFive;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarSix)
		{
			avatar = seatAvatarSix;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarSeven)
		{
			avatar = seatAvatarSeven;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarEight)
		{
			avatar = seatAvatarEight;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarNine)
		{
			avatar = seatAvatarNine;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		if (seatAvatarTen)
		{
			avatar = seatAvatarTen;
			if (avatar.status() == 1 && avatar.balance() == 0)
			{
				return true;
			}
		}
		return false;
	}

	public virtual bool CurrentGoesLast(int gid)
	{
		print("check to see who goes last and return true if it's the current player.");
		return true;
	}

	public virtual void botsLeave(int gid)
	{
		print("make the bots leave if there are enough new players.");
	}

	public virtual void incrementDealer(int gid)
	{
		print("increment the dealer");
	}

	public virtual void hResetWhoGoesFirst(int gid)
	{
		print("reset who goes first");
	}

	public virtual void zeroPots(int gid)
	{
		print("zero the pots");
	}

	public virtual bool allCardsAreShown(int gid)
	{
		return true;
	}

	/// <summary>
	/// Steps the state machine once, always for game 1.
	/// </summary>
	public virtual void serverIdle()
	{
		Possibly_Increment_Round(1);
	}

	/// <summary>
	/// Advances the hand by at most one round per call, except that round 9 recurses straight into
	/// round 10. Round 0 needs blinds placed; rounds 2, 4, 6 and 8 need all bets in, or no money on
	/// the table with justchecked set; rounds 1, 3, 5 and 7 move on unconditionally.
	/// </summary>
	public virtual void Possibly_Increment_Round(int gameID)
	{
		var activeCount = activeNonAllInPlayerCount(gameID);
		// With exactly one active player who still has money, the hand goes to ShowSingleWinner
		// and theRound is left unchanged.
		if (activeCount == 1)
		{
			ShowSingleWinner(gameID);
		}
		else
		{
			if (theRound == 0)
			{
				// The base blindsPlaced always returns true, so round 0 advances on the first
				// call.
				if (blindsPlaced(gameID) != false)
				{
					theRound = 1;
					dealPocketcards(gameID);
				}
			}
			else
			{
				if (theRound == 1)
				{
					justchecked = false;
					timesupat = Time.time + 30;
					theRound = 2;
					print("dealt the pocket cards, walked to next step...");
				}
				else
				{
					if (theRound == 2)
					{
						if (allBetsAreIn(gameID) != false)
						{
							print("all bets are in");
							// Even when all bets are in, the flop waits until extraRoundGiven is
							// set.
							if (extraRoundGiven)
							{
								movemoneytopot(gameID);
								timesupat = Time.time + 30;
								theRound = 3;
								print("show the flop: " + flop.Substring(0, 3));
							}
						}
						else
						{
							print("all bets are not in");
							// The base moneyontable returns 0, so this fallback depends only on
							// justchecked.
							if (moneyontable(gameID) == 0 && justchecked)
							{
								timesupat = Time.time + 30;
								theRound = 3;
								print("show the flop: " + flop.Substring(0, 3));
							}
						}
					}
					else
					{
						if (theRound == 3)
						{
							print("Showed dealing the flop. Onwards...");
							justchecked = false;
							theRound = 4;
						}
						else
						{
							if (theRound == 4)
							{
								if (allBetsAreIn(gameID) != false)
								{
									movemoneytopot(gameID);
									justchecked = false;
									theRound = 5;
									print("show the turn: " + flop.Substring(3, 1));
								}
								else
								{
									// The base CurrentGoesLast returns true, so the turn fallback
									// depends on justchecked as well.
									if (CurrentGoesLast(gameID) && moneyontable(gameID) == 0 && justchecked)
									{
										timesupat = Time.time + 30;
										theRound = 5;
										print("show the turn again? : " + flop.Substring(3, 1));
									}
								}
							}
							else
							{
								if (theRound == 5)
								{
									justchecked = false;
									timesupat = Time.time + 30;
									theRound = 6;
								}
								else
								{
									if (theRound == 6)
									{
										if (allBetsAreIn(gameID) != false)
										{
											movemoneytopot(gameID);
											timesupat = Time.time + 30;
											theRound = 7;
											print("show the river : " + flop.Substring(4, 1));
										}
										else
										{
											// justchecked is compared to the number 1 through the
											// runtime's loose equality rather than directly. Keep
											// both sides comparable if the field's type changes.
											if (CurrentGoesLast(gameID) && moneyontable(gameID) == 0 && RuntimeServices.EqualityOperator(justchecked, 1))
											{
												timesupat = Time.time + 30;
												justchecked = false;
												theRound = 7;
												print("show the river again ? : " + flop.Substring(4, 1));
											}
										}
									}
									else
									{
										if (theRound == 7)
										{
											justchecked = false;
											timesupat = Time.time + 30;
											theRound = 8;
										}
										else
										{
											if (theRound == 8)
											{
												if (allBetsAreIn(gameID) != false)
												{
													movemoneytopot(gameID);
													timesupat = Time.time + 30;
													theRound = 9;
												}
												else
												{
													if (CurrentGoesLast(gameID) && moneyontable(gameID) == 0 && justchecked)
													{
														timesupat = Time.time + 30;
														justchecked = false;
														timesupat = Time.time + 30;
														theRound = 9;
													}
												}
											}
											else
											{
												if (theRound == 9)
												{
													if (allCardsAreShown(gameID) != false)
													{
														timesupat = Time.time + 30;
														theRound = 10;
														// Processes round 10 within the same call, so the
														// first countdown step happens right away.
														Possibly_Increment_Round(gameID);
													}
												}
												else
												{
													if (theRound == 10)
													{
														float remaining;
														remaining = timeout;
														timesupat = Time.time + 30;
														// Trace from 0: findHWinner runs and timeout becomes
														// 7; the next calls lower it to 6, 5 and 4, and the
														// call after that, seeing 4, moves to round 11. A
														// starting value from 1 to 4 goes straight to round
														// 11 without a winner search.
														if (remaining == 0)
														{
															findHWinner(gameID);
															timeout = 7;
														}
														else
														{
															if (remaining >= 5)
															{
																remaining = remaining - 1;
																timeout = remaining;
															}
															else
															{
																theRound = 11;
																timeout = 0;
															}
														}
													}
													else
													{
														// Ends the hand: bots leave, player info, dealer and
														// first player are reset, pots are zeroed, then the
														// hand returns to round 0.
														if (theRound == 11)
														{
															gameNumber = Time.time;
															print("ZZ" + gameNumber);
															botsLeave(gameID);
															resetHPlayerInfo(gameID);
															incrementDealer(gameID);
															hResetWhoGoesFirst(gameID);
															print("send roomstate");
															zeroPots(gameID);
															extraRoundGiven = false;
															theRound = 0;
															timesupat = Time.time + 30;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			print("update game list? Round :" + theRound);
		}
	}

	/// <summary>
	/// Time.time at the moment round 11 last ran.
	/// </summary>
	public float gameNumber;

	public virtual int nextPlayer(int gid)
	{
		print("figure out the next player. I'm returning 1 until you do.");
		return 1;
	}

	public virtual int whoseTurn(int gid)
	{
		print("find out who the current player is");
		return currentPlayer;
	}

	/// <summary>
	/// A seat can act when it is occupied, has status 1 and money left; from round 9 on, status 1
	/// alone is enough, so all-in players can act.
	/// </summary>
	public virtual bool CanGo(int gid, int seatNum)
	{
		if (players[seatNum])
		{
			if (players[seatNum].status() == 1)
			{
				if (players[seatNum].balance() > 0)
				{
					print("found one");
					return true;
				}
				if (theRound >= 9)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Scans from the seat after currentPlayer (wrapping past the last index to 0) to the end, then
	/// from 0 again. Example with ten seats and currentPlayer 3: seats 4 to 9 are tried, then 0 to
	/// 9, so seat 3 is chosen again if it is the only one that can act.
	/// </summary>
	public virtual int WhoGoesNext(int gid)
	{
		var next = currentPlayer;
		next++;
		if (next >= players.Length)
		{
			next = 0;
		}
		for (; next < players.Length; next++)
		{
			if (CanGo(gid, next))
			{
				print("who goes next is " + next);
				return next;
			}
		}
		next = 0;
		for (; next < players.Length; next++)
		{
			if (CanGo(gid, next))
			{
				print("who goes next is " + next);
				return next;
			}
		}
		// When no seat qualifies, it logs and falls back to seat 0.
		print("Error in whoGoesNext for game:" + gid + ". No valid players found! Total players:" + players.Length);
		return 0;
	}

	/// <summary>
	/// Stores the chosen seat as currentPlayer before moving the spotlight there, so seat 0 must be
	/// occupied when the fallback is used.
	/// </summary>
	public virtual void nextTurn(int gid)
	{
		currentPlayer = WhoGoesNext(gid);
		moveSpotlight(currentPlayer);
	}

	public virtual void Main()
	{
	}

}
