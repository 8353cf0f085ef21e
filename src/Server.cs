/*
 * Runs one poker table as a timer-driven state machine. Start reads the table look, the bet sizes
 * and a bonus from PlayerPrefs, and loads a name list for bots. handleRestartNow resets the hand,
 * and fireUpEngines then schedules serverIdle and nudge on repeating timers. serverIdle either
 * handles one queued command from dataStream or calls Possibly_Increment_Round, which dispatches
 * on theRound from 0 (blinds) to 11 (restart) and advances it. nudge prompts the seat held in pf
 * through SeatAvatar.yourTurn and moves the spotlight. players, dealer, currentPlayer/pf,
 * theRound, maxBet, gatheringMoney, isMoving and the deck string are the shared state these steps
 * read and write, and bot seats, bank and level progress are kept in PlayerPrefs. Single-character
 * cards are scored by the helpers from CharToCard down.
 */
using UnityEngine;

[System.Serializable]
public partial class Server : MonoBehaviour 
{
	public	string	theFileName	= "example.txt";
	/// <summary>
	/// Index into players of the seat that nudge prompts; nextTurn and hResetWhoGoesFirst set it
	/// together with currentPlayer.
	/// </summary>
	public	int		pf			= 0;
	/// <summary>
	/// Index that removeMe drops from players, then resets to -1; chooseXSeat copies it into
	/// pendingseat when it is not -1.
	/// </summary>
	public	int		seat		= -1;
	/// <summary>
	/// Compared with the argument of maybehide, which opens the seat menu and clears this back to
	/// -1 on a match.
	/// </summary>
	public	int		pendingseat	= -1;
	public	bool	showmenu;
	/// <summary>
	/// Queue of commands separated by "\r". appendBucket puts each new entry in front and
	/// runbucketline takes the first, so the most recently appended command is handled first.
	/// </summary>
	public	string	dataStream;
	public	string 	seatList 	= "";
	/// <summary>
	/// Gate for runbucketline, nudgePlayerNow and serverIdle. startMoving clears it and sets it
	/// again after a delay, so each round change pauses play briefly.
	/// </summary>
	public	bool	isMoving	= false;
	/// <summary>
	/// Position in players, not a seat number; showBuck maps it through requestedSeat to find the
	/// marker object.
	/// </summary>
	public	int 	dealer 		= 0;
	public	int		pbal		= 0;
	public	int 	balance 	= 0;
	public 	int		bank		= 0;
	public	int		gameID		= 0;
	/// <summary>
	/// String state read by nudgePlayerNow ("false" asks for the first blind, "almost" for the
	/// second) and by blindsPlaced, which accepts only "true"; handleRestartNow puts it back to
	/// "false".
	/// </summary>
	public	string 	blindsontable="false";
	public	int 	blindMod 	= 0;
	/// <summary>
	/// Amount handed to yourTurn. It is set to smallBet after the flop, to bigBet after the turn
	/// and river, to 0 after chips are collected, and to the parsed amount by openThis and
	/// raiseThis.
	/// </summary>
	public	int		maxBet		= 0;
	public	bool	autoblindVar=false;
	public	int 	currentRound=0;
	/// <summary>
	/// Not read by the methods shown here; chips are counted per pot through potAvatars and
	/// currentPot.
	/// </summary>
	public	int 	pot			= 0;
	/// <summary>
	/// Index into potAvatars; moveMoneyToPot advances it when a pot finishes collecting, and
	/// handleRestartNow sets it back to 0.
	/// </summary>
	public	int 	currentPot	= 0;
	public	ChipStack potStack;
	public	NewCardScoring cardScoreThing;
	public	GameObject chips;
	public	CardAttractor chipAttractor;
	public	ChipStack chipStack;
	public	int 	idleTime	= 3;
	
	public	bool	dealtpockets = false;
	public	string 	gTurn;
	public	string 	gRiver;
	public	bool	sitOut		= false;
	public	string 	alist;
	public	int		PlayerID;    
	public	string 	seatingChart;
	public	bool	havereadseats = false;
	public	string 	ArrayLoc;
	public	string 	PlayerName;
	public	string	gFlop;
	public	string	gCards;
	/// <summary>
	/// Only 0 enables the checks in allBetsAreIn, allCardsAreShown and updateAllInCount; for other
	/// values those methods fall back to their defaults.
	/// </summary>
	public	int 	style;
	public	int 	currentPlayer;
	/// <summary>
	/// Stage of the hand, 0 to 11, as dispatched in Possibly_Increment_Round; nudgePlayerNow also
	/// reads it to decide which prompt, if any, to show.
	/// </summary>
	public	int 	theRound;
	public	int 	allInCount;
	public	float	gameNumber;
	public	int 	mbet = 5;
	public	int 	lbet = 10;
	public	int 	goesFirst;
	public	bool 	runServer   = false;
	public	string 	chatText;
	public	GUISkin mySkin;
	public		GameObject playerPoof;
	public	AudioSource dealerSwisher;
	/// <summary>
	/// Set by ActionWillBeBlindCheck and cleared in resetHPlayerInfo at the start of each hand.
	/// </summary>
	public	bool	bigBlindCheck   = false;
	public	int 	bigBlindPlayer  = 0;
	public	bool	shuffleThoseCards = true;
	public	string 	tflop;
	public	string 	tturn;
	public	string 	triver;
	/// <summary>
	/// One character per card. Characters 0–2 are the flop, 3 the turn, 4 the river, and from 5
	/// onward each players index takes two characters as pocket cards; shuffleAllCards only
	/// reorders it.
	/// </summary>
	public	string deck="AzByCxDwEvFuGtHsIrJqKpLoMnNmOlPkQjRiShTgUfVeWdXcYbZa";
	public	PlayingCard flopCard1;
	public	PlayingCard flopCard2;
	public	PlayingCard flopCard3;
	public	PlayingCard turnCard;
	public	PlayingCard riverCard;
	
	public	bool 	pauseGame = false;
	
	/// <summary>
	/// One name per line from the PlayerNames resource; addMe reads entry listOfNamesOffset +
	/// requestedSeat for each bot.
	/// </summary>
	public	UnityScript.Lang.Array	listOfNames;
	public	int		listOfNamesOffset;
	
	public	GameObject		floor;
	
	public	SeatAvatar		seatAvatarOne;
	public	SeatAvatar		seatAvatarTwo;
	public	SeatAvatar		seatAvatarThree;
	public	SeatAvatar		seatAvatarFour;
	public	SeatAvatar		seatAvatarFive;
	public	SeatAvatar		seatAvatarSix;
	public	SeatAvatar		seatAvatarSeven;
	public	SeatAvatar		seatAvatarEight;
	public	SeatAvatar		seatAvatarNine;
	public	SeatAvatar		seatAvatarTen;


	/// <summary>
	/// Compact list of seated avatars, sorted by requestedSeat in reorderPlayers; every index used
	/// by dealer, pf and currentPlayer points into this array.
	/// </summary>
	public	SeatAvatar[]	players;
	public	TextMesh[]		playerInfo;
	public	TextMesh		gameInfo;

	public	GoThereAndStop	buck;
	public	SeatAvatar		dealerAvatar;
	public	SeatAvatar		cardAvatar;
	/// <summary>
	/// One entry per pot; currentPot selects the one collecting chips, and findHWinner walks all of
	/// them to settle winners.
	/// </summary>
	public	PotAvatar[]		potAvatars;
	public	GUIText			displayBox;
	public	GameObject 		spotlight;
	public	string[]		handArray;
	public	string[]		conversation;
	public	int				currentLine = 0;
	public	Vector3			offset;
	
	public	string 			doogle = "";

	public	string  	rootSpeed	= "";
	public	string  	rootState	= "";
	
	public	int smallBet;
	public	int bigBet;
	public	int bonus;
	
	public	Material tableRoadMaterial;
	public	Material tableSeaMaterial;
	public	Material tableBlackLeather;

	public	float	nextServerTestTime;
	/// <summary>
	/// Cleared when cards are dealt; the betting handlers treat it as the sign that a check went
	/// round with nothing on the table.
	/// </summary>
	public	bool	justchecked;
	/// <summary>
	/// Deadline set 10 or 30 seconds ahead at each round change.
	/// </summary>
	public	float	timesupat;
	public	int		raiseCount;
	public	float	timeout;
	public	int		extraRoundSeat = -1;
	public	Vector2	scrollPosition = Vector2.zero;
	/// <summary>
	/// True from the moment all bets are level until moveMoneyToPot finishes. While it is set,
	/// nudgePlayerNow prompts nobody and the betting handlers keep collecting chips instead of
	/// testing bets.
	/// </summary>
	public	bool	gatheringMoney;

	public	void Start()
	{
		// A missing key returns "", which matches no branch, so the floor keeps whatever material
		// and colour the scene gave it.
		string tableCover = PlayerPrefs.GetString("tableCover");
		if (tableCover == "GreenFelt")
			floor.renderer.material.color = Color.green;
		else if (tableCover == "BlueFelt")
			floor.renderer.material.color = Color.blue;
		else if (tableCover == "RedFelt")
			floor.renderer.material.color = Color.red;
		else if (tableCover == "PurpleFelt")
			floor.renderer.material.color = new Color(1, 0, 1);
		else if (tableCover == "TealFelt")
			floor.renderer.material.color = new Color(0, 1, 1);
		else if (tableCover == "GreyFelt")
			floor.renderer.material.color = new Color(0.4f, 0.4f, 0.5f);
		else if (tableCover == "BlackFelt")
			floor.renderer.material.color = new Color(0.2f, 0.2f, 0.2f);
		else if (tableCover == "BlackLeather")
		{
			// Textured covers swap the material first and then tint it, because the colour is
			// applied to whichever material is current.
			floor.renderer.material = tableBlackLeather;
			floor.renderer.material.color = Color.grey;
		}
		else if (tableCover == "Road")
		{
			floor.renderer.material = tableRoadMaterial;
			floor.renderer.material.color = Color.grey;
		}
		else if (tableCover == "Water")
		{
			floor.renderer.material = tableSeaMaterial;
			floor.renderer.material.color = new Color(0, 1, 1);
		}
		
		// A saved "r,g,b" string such as "0.2,0.5,0.2" overrides any cover colour chosen above; it
		// must split into at least three parts for the parse below.
		string preferredColor = PlayerPrefs.GetString("preferredColor", "");
		if (preferredColor != "")
		{
			string[] rgb = preferredColor.Split(char.Parse(","));
			Color newColor = new Color(UnityScript.Lang.UnityBuiltins.parseFloat(rgb[0]),UnityScript.Lang.UnityBuiltins.parseFloat(rgb[1]),UnityScript.Lang.UnityBuiltins.parseFloat(rgb[2]));
			floor.renderer.material.color = newColor;
		}
		
		changeCardsBasedOnPlayerPrefs();
		
		// The swish source is optional; dealCards checks for it before playing.
		GameObject dealerswishAudio = GameObject.Find("DealerSwish");
		if (dealerswishAudio)
			dealerSwisher = (AudioSource)dealerswishAudio.GetComponent("AudioSource");

		// GetInt returns 0 for unset keys, so the blinds and bonus are 0 until a menu has stored
		// them.
		smallBet = PlayerPrefs.GetInt("smallBet");
		bigBet = PlayerPrefs.GetInt("bigBet");
		bonus = PlayerPrefs.GetInt("bonus");

		// The integer Random.Range excludes its upper bound, so the offset runs from 0 to
		// length-8. For 100 names that is 0–92, leaving room for addMe to add a seat number to it.
		TextAsset listtext = (TextAsset)Resources.Load("PlayerNames", typeof(TextAsset)); 
		if (listtext.text.Length > 0)
		listOfNames = new UnityScript.Lang.Array(listtext.text.Split("\n"[0]));
		
		// select a random starting line in the list to go read 
		listOfNamesOffset = Random.Range(0,listOfNames.length-7);
	}
	
	/// <summary>
	/// Applies the saved card back only to objects tagged "Card" that are named exactly "CardBack";
	/// with no saved preference nothing changes.
	/// </summary>
	public	void changeCardsBasedOnPlayerPrefs()
	{
		string theCard = PlayerPrefs.GetString("preferredCardback","");
		if (theCard != "")
		{
		Texture cardBack;
		cardBack = (Texture)Resources.Load(theCard);
		// find all cards on the table
		GameObject[] cards = GameObject.FindGameObjectsWithTag("Card");
		int num_cards = cards.Length;
		
		// loop through and get them all
		int _i = 0;
		for (_i = 0; _i < num_cards; _i++)
		{
			if (cards[_i].name == "CardBack")
				{
				cards[_i].renderer.material.mainTexture = cardBack;
				}
		  }
		}
	}


	/// <summary>
	/// Marks a game as in progress and saves each bot's name and balance under keys built from its
	/// requestedSeat, which addMe reads back when seating bots; human seats are not saved, and gid
	/// is not used.
	/// </summary>
	public	void storeCurrentPlayers(int gid)
	{
		PlayerPrefs.SetInt("gameInProgress",1);

		for (int _i = 0; _i < players.Length; _i++)
		{
			GameObject p = gameObjectForPlayer(_i);
			SeatAvatar s = (SeatAvatar)p.GetComponent("SeatAvatar"); 
			if (s.isABot == true)
				{
				PlayerPrefs.SetString("inProgressSeat"+s.requestedSeat()+"name",s.myName);
			    PlayerPrefs.SetInt("inProgressSeat"+s.requestedSeat()+"bank",s.myBalance);
			    }
		}
	}

	public	void updatePot(int amount)
	{
		print("The Pot now stands at "+amount);
	}

	/// <summary>
	/// Highest myBet among players with status 1, or 0 when none has bet. allBetsAreIn compares
	/// each player's betAmount against this value.
	/// </summary>
	public	int maxBetPlacedSoFar(int gid)
	{
		int _i = 0;
		int bigBetYet = 0;
		for (_i = 0; _i < players.Length; _i++)
			{
			if (players[_i] && players[_i].status()==1)
				{
				bigBetYet = Mathf.Max(players[_i].myBet,bigBetYet);
				}
			}
		return(bigBetYet);
	}
	
	/// <summary>
	/// With two or more players able to go, the dealer moves to the next such position and the buck
	/// follows. Otherwise the run ends: the bonus is added to Bank (500 when unset, so 500 + 100
	/// gives 600), HighestCompletedLevel is raised to CurrentLevel if that is higher, the
	/// in-progress flag is cleared and scene 0 loads.
	/// </summary>
	public	void incrementDealer(int gid)
	{

		int numWhoCanGo = numberOfPlayersWhoCanGo(gid);
		if (numWhoCanGo>1)
			{
			int nextDealer = nextSeat(gid,dealer);
			// nextSeat returns -1 only when nobody can go, and that cannot happen inside this
			// branch because more than one can.
			if (nextDealer!=-1)
				{
				dealer = nextDealer;
				showBuck();
				}
			}
		else
			{
			int bank = PlayerPrefs.GetInt("Bank",500);
			bank += bonus;
			PlayerPrefs.SetInt("Bank",bank);
			
			int newLevel = PlayerPrefs.GetInt("CurrentLevel", 0);
			int oldLevel = PlayerPrefs.GetInt("HighestCompletedLevel", 0);
			if (newLevel > oldLevel)
				PlayerPrefs.SetInt("HighestCompletedLevel", newLevel);
				
			PlayerPrefs.SetInt("gameInProgress",0);
			
			Application.LoadLevel(0);
			
			}
	}

	public	void ActionWillBeBlindCheck()
	{
		bigBlindCheck = true;
	}

	/// <summary>
	/// Prompts one player through a series of early exits: not moving, collecting chips, everyone
	/// checked, or a dealing or result stage, which serverIdle drives without player input.
	/// </summary>
	public	void nudgePlayerNow(int gid, int playerid)
	{
		if (isMoving==false)
			return;
		
		if (gatheringMoney)
			return;
	
		// With one player left who still has money and no bet placed yet, moveSpotlight(-1) leaves
		// the spotlight where it is, so this branch only stops the prompt.
		int activeCount = activeNonAllInPlayerCount(gid);
		if (activeCount==1)
			{
			print("only one player???");
			if (maxBetPlacedSoFar(gid)==0)
				{
				moveSpotlight(-1);
				return;
				}
			}
		
		// Every status-1 player with money has didCheck set, so nobody needs prompting until the
		// round handler advances the stage.
		if (checkedOut(1))
			return;
		
		if (theRound == 1)	// deal pockets
			return;
		if (theRound == 3)	// deal flop
			return;
		if (theRound == 5)	// deal turn
			return;
		if (theRound == 7)	// deal river
			return;
		if (theRound == 10)	// show winner
			return;
		if (theRound == 11)	// restart
			return;

		// Here playerid is a position in players, passed in as pf.
		GameObject go = gameObjectForPlayer(playerid);
		SeatAvatar sa = (SeatAvatar)go.GetComponent("SeatAvatar");
		
		// Bets are level with chips on the table, so the betting handler is about to collect; the
		// player is only highlighted and not asked to act.
		if (moneyontable(gid)>0 && allBetsAreIn(gid)==true)
			{
			moveSpotlight(playerid);
			return;
			}

		// Blind stage. With smallBet 10, the first blind asks for 5 (smallBet/2). When the state
		// is "almost", the second player is asked for 10 and recorded as bigBlindPlayer. With
		// "true" nobody is prompted.
		if (theRound==0) // first We'll need to know who to put the small and big blinds on
			{
			if (blindsontable=="almost")
				{
				bigBlindPlayer = playerid;
				sa.yourTurn("A",smallBet);
				}
			else if (blindsontable=="false")	// you have to put in the small blind
				{
				sa.yourTurn("A",smallBet/2);	
				}
			else
				return;
			}
		else if (theRound < 9)	// otherwise run the game as per usual
			{
			if (theRound < 3)	// PREFLOP
				{
				// Before the flop, a player whose myBet already equals the highest bet gets the
				// "E" prompt, and anyone still short gets "C".
				if (players[playerid].myBet==maxBetPlacedSoFar(gid))
					sa.yourTurn("E",maxBet);
				else
					sa.yourTurn("C",maxBet);
				}
				
			else if (theRound>=3 && theRound <9)
				{
				// After the flop, chips on the table give the "C" prompt; otherwise both remaining
				// branches pass "B", whether the stage is before or after the turn.
				if (moneyontable(gid)>0)
					sa.yourTurn("C",maxBet);
				else if (theRound >= 5)
					sa.yourTurn("B",maxBet);
				else
					sa.yourTurn("B",maxBet);
				}
			}
		else
			{
			// Showdown stages (9 and above) prompt only players who have not yet shown their
			// cards.
			if (sa.hasShownCards()==false)
				sa.yourTurn("D",maxBet);
			}
		moveSpotlight(playerid);
	}

	/// <summary>
	/// Inserts a comma before every third digit counted from the right. A comma is only added
	/// before another digit is prepended, so "1234567" becomes "1,234,567", "123" stays "123", and
	/// "" returns "".
	/// </summary>
	public	string dollars (string input)
	{
		string p = "";
		int counter = 0;
		for (int _i = 0; _i < input.Length; _i++)
		{
			if (counter == 3)
				{
				counter = 0;
				p = ","+p;
				}
			counter++;
			p = input.Substring(input.Length-1-_i,1) + p;
		}
		return(p);
	}
	public	void startGame()
	{
		// While paused, this re-invokes itself every second; runServer makes the restart happen
		// once even if addMe calls it again later.
		if (pauseGame==true)
			Invoke("startGame",1);	// paused before the first hand: the table starts once resumed
		else if (runServer==false)
		{
		runServer = true;
		handleRestartNow();
		}
	}

	/// <summary>
	/// Starts serverIdle every 2 s (first after 0.5 s) and nudge every 1.1 s (first after 1 s).
	/// handleRestartNow cancels all invokes before calling this, so the repeating timers are not
	/// stacked across hands.
	/// </summary>
	public	void fireUpEngines()
	{
		InvokeRepeating("serverIdle",0.5f,2);
		InvokeRepeating("nudge",1,1.1f);
		startMoving();
	}

	public	void startMovingFast()
	{
		// Clearing first means the idle and nudge ticks that arrive in the next half second do
		// nothing.
		isMoving = false;
		Invoke("startMovingNow",0.5f);
	}

	public	void startMoving()
	{
		isMoving = false;
		Invoke("startMovingNow",1);
	}

	public	void startMovingNow ()
	{
		isMoving = true;
	}

	public	float lastNudge;
	/// <summary>
	/// Shares lastNudge with serverIdle, records the current time, and prompts the player at pf
	/// using game id 1.
	/// </summary>
	public	void nudge()
	{
		if (pauseGame==true)
			return;
		
		if (lastNudge >= Time.time + 1)
			{
			return;
			}
		lastNudge = Time.time;
		nudgePlayerNow(1,pf);
	}

	/// <summary>
	/// Rebuilds players without the entry at index seat and sets seat to -1; when seat is already
	/// -1 the array is copied unchanged.
	/// </summary>
	public	void removeMe()
	{
		int playerCount = players.Length;
			
			print("booting you from the table. You're in seat "+seat);
	
		UnityScript.Lang.Array newAvatars = new UnityScript.Lang.Array();
		for (int _i = 0; _i < playerCount; _i++)
			{
			if (_i != seat)
				newAvatars.Push(players[_i]);
			}
		players = (SeatAvatar[])newAvatars.ToBuiltin(typeof(SeatAvatar));
		seat = -1;
	}
	
	/// <summary>
	/// Appends an avatar. A bot is first named from the name list; if a saved game is in progress,
	/// the saved name and balance replace that, with "Ninja" and 432 when the keys are missing. A
	/// restored bot at or below smallBet is parked at (100,0,100) with no money, the same spot
	/// hideLosers uses.
	/// </summary>
	public	int addMe(SeatAvatar who)
	{
		int playerCount = players.Length;

		if (who.isABot==true)
		    {
		    who.myName = (string)listOfNames[listOfNamesOffset + who.requestedSeat()];
		    }
		if (PlayerPrefs.GetInt("gameInProgress",0)==1 && who.isABot==true)
			{
			who.myName = PlayerPrefs.GetString("inProgressSeat"+who.requestedSeat()+"name","Ninja");
		    who.myBalance = PlayerPrefs.GetInt("inProgressSeat"+who.requestedSeat()+"bank",432);
		    
		    if (who.myBalance <= smallBet)
				{
				who.transform.position = new Vector3(100,0,100);
				if (who.isABot==true)
					who.myBalance = 0;
				}
			}
			
		UnityScript.Lang.Array newAvatars = new UnityScript.Lang.Array();
		for (int _i = 0; _i < playerCount; _i++)
			{
			newAvatars.Push(players[_i]);
			}
		newAvatars.Push(who);
		players = (SeatAvatar[])newAvatars.ToBuiltin(typeof(SeatAvatar));
		
		// The returned value is the new avatar's index. Going from 5 to 6 avatars returns 5, which
		// is greater than 4, so the sixth arrival starts the game.
		playerCount = players.Length -1;
		
		if (playerCount > 4)
			startGame();
		return(playerCount);
	}
	
	/// <summary>
	/// Orders players by requestedSeat over seats 0–11, keeping the array's existing order when two
	/// avatars ask for the same seat, then calls setSeat with each avatar's new position.
	/// </summary>
	public	void reorderPlayers(int gid)
	{
		int thisTotal = players.Length;
		int totalSeatsAtTable = 12;
		UnityScript.Lang.Array newAvatars = new UnityScript.Lang.Array();
		int _i = 0;
		int _n = 0;
		for (_i = 0; _i < totalSeatsAtTable; _i++)
			{
			for (_n = 0; _n < thisTotal; _n++)
				{
				if (players[_n].requestedSeat() == _i)
					newAvatars.Push(players[_n]);
				}
			}

		players = (SeatAvatar[])newAvatars.ToBuiltin(typeof(SeatAvatar));
		_n = 0;
		for (_n = 0; _n < thisTotal; _n ++)
			{
			players[_n].setSeat(_n);
			}
	}
	
	/// <summary>
	/// Succeeds only when the slot at seatNum is empty; it fills an existing slot and does not grow
	/// the array.
	/// </summary>
	public	bool chooseSeat(int seatNum, SeatAvatar who)
	{
		if (players[seatNum])
			{
			return(false);
			}
		players[seatNum] = who;
		return(true);
	}
	
	public	void clearSeat()
	{
		pendingseat = -1;
	}
	
	/// <summary>
	/// Remembers the current seat for maybehide. The first call hides all ten fixed seat avatars;
	/// later calls skip that because seatAvatarOne is already inactive.
	/// </summary>
	public	void chooseXSeat(object tableBalance)
	{
		if (seat!=-1)
			pendingseat = seat;

		if (seatAvatarOne.gameObject.active==true)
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
	/// Takes the first "\r"-separated command, stores the rest back, applies the command and passes
	/// the turn on. It does nothing while play is paused between rounds.
	/// </summary>
	public	void runbucketline()
	{
		UnityScript.Lang.Array lines;
		if (isMoving==false)
			return;
		if (dataStream.Length>0)
			{
			lines = new UnityScript.Lang.Array(dataStream.Split("\r"[0]));
			if (lines.length>0)
				{			
				string theBucketLine = (string)lines.Shift();
				dataStream = lines.Join("\r");
				clientHandleCommand(theBucketLine);
				print("tango");
				nextTurn(gameID);
				}
			}
	}
	
	public	void appendBucket(object xdata)
	{
		// Prepending puts this entry ahead of anything already queued, so it is handled on the
		// next run.
		dataStream = xdata + "\r" + dataStream;
	}

	/// <summary>
	/// An argument of -1 returns at once, leaving the spotlight on its previous target; other
	/// values are positions in players.
	/// </summary>
	public	void moveSpotlight(int who)
	{
		if (who == -1)
			return;
		GameObject p = gameObjectForPlayer(who);
		GoThereAndStop g = (GoThereAndStop)spotlight.GetComponent("GoThereAndStop");
		if (g)
			g.setTarget(p);
	}
	
	public	void openThis(int thisPlayer, string amount, string bankAfter)
	{
		// Only the amount matters here; it becomes the value offered to the next prompted player.
		maxBet = UnityScript.Lang.UnityBuiltins.parseInt(amount);
	}
	
	public	void ChatboxMessage(string message)
	{
		for (int _i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
				players[_i].chatMessage(message);
			}
	}
	
	public	void dealerMessageAlso(string message)
	{
		chatText = chatText + "-> " + message + "\n\n";
	}
	
	/// <summary>
	/// The label always shows the new message, even an empty one. The log gets a line for each
	/// call, so an empty message adds a blank line unless the log is also empty.
	/// </summary>
	public	void dealerMessage(string message)
	{
		if (gameInfo)
			gameInfo.text = message;
		if (chatText == "" && message=="")
			return;
		chatText = chatText + message + "\n";	
	}
	public	void showTen()
	{
		print("Ten seconds remaining...");
	}
	public	void showFive()
	{
		print("Five seconds remaining...");
	}
	public	void showBlindControls()
	{
		print("Display Blind controls");
	}
	public	void showOpenControls()
	{
		print("Display Open controls");
	}
	public	void showFXRControls()
	{
		print("Display Fold, X, Raise controls");
	}
	public	void showFCRControls()
	{
		print("Display Fold, Check, Raise controls");
	}
	public	void showFCXControls()
	{
		print("Display Fold, Check, X controls");
	}
	public	void showEndControls()
	{
		print("Display End controls");
	}
	public	void showSitControls()
	{
		print("You sat down. Reset controls");
	}
	public	void hideOptions()
	{
		print("hide options");
	}
	
	public	void showHand(int playerID, string hand)
	{
		print("playerID is "+playerID);
		// playerID indexes playerInfo directly and must be within its length.
		playerInfo[playerID].text = hand;
	}
	
	public	void removeUser(int id)
	{
		print("remove user at seat "+id);
	}

	/// <summary>
	/// Counts status-1 players whose balance is 0. The count is rebuilt only for style 0; for any
	/// other style it stays at 0.
	/// </summary>
	public	void updateAllInCount()
	{
		// records the number of active players who have no money
		allInCount = 0;
		if (style==0)
			{
		
			for (int _i = 0; _i < players.Length; _i++)
				{
				if (players[_i])
					{
					if (players[_i].status()==1 && players[_i].balance()==0)
						allInCount ++;
					}
				}
			}
	}

	/// <summary>
	/// Applies the command at once instead of queuing it, then moves the turn, then mirrors the
	/// same command to a CardBrain if the scene has one.
	/// </summary>
	public	void takeAction (string str)
	{
		clientHandleCommand(str);
		nextTurn(gameID);
		CardBrain cardBrain = (CardBrain)FindObjectOfType(typeof(CardBrain));	// the debugging table follows the seats too
		if (cardBrain)
			cardBrain.takeAction(str);
	}

	public	void maybehide (object seat)
	{
		// pendingseat is boxed as an int, so a match needs an int of the same value; a string such
		// as "3" never equals it.
		if (object.Equals(pendingseat, seat))
		{
			print ("show seat options");
			showmenu=true;
			pendingseat=-1;
		}
	}

	public	void maybeshow (object seat)
	{
		print ("I have no idea.");
	}
	
	public	void shuffleCards()
	{
		print("show shuffling cards animation...");
	}
	
	public	void updateBalance(int theBalance)
	{
	}
	public	void updateBank()
	{
	}
	
	/// <summary>
	/// Builds a "G" message from the player id, ArrayLoc and gameID when a player name is set;
	/// mySocketSend only prints it.
	/// </summary>
	public	void openBetting()
	{
			if(PlayerName!="")
				{
				mySocketSend("G"+PlayerID+"|"+ArrayLoc+"|"+gameID+"|0");
				print("sit down");
				}
	}
	public	void createuser(object user, object pass, object email)
	{
	
	}
	public	void mySocketSend(string msg)
	{
		print ("send"+msg);
	}
	public	void leaveTable()
	{
		print("Leave table");
	}
	public	void blind()
	{
		print("blind");
	}
	public	void chat(string words)
	{
		if(words!="")
			mySocketSend("X"+PlayerID+"|"+ArrayLoc+"|"+gameID+"|"+words+"|0");
	}
	public	void loadRoom()
	{
		print("load room");
	}

	public	void showthecards(object playerseat, string cards, object score, int longScore)
	{
	// seat is boxed as an int here, while the branches below expect strings "0" to "9", each
	// mapped to the fixed avatar one place later in the naming (seat "0" to seatAvatarOne).
	if( object.Equals(playerseat, seat) )
		print ("set up these cards for this player.");
	if( object.Equals(playerseat, "0") )
		{
		// DontRequireReceiver lets an avatar without a matching method ignore the message instead
		// of logging an error.
		seatAvatarOne.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarOne.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarOne.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarOne.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "1") )
		{
		seatAvatarTwo.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarTwo.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarTwo.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarTwo.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "2") )
		{
		seatAvatarThree.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarThree.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarThree.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarThree.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "3") )
		{
		seatAvatarFour.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarFour.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarFour.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarFour.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "4") )
		{
		seatAvatarFive.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarFive.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarFive.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarFive.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "5") )
		{
		seatAvatarSix.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarSix.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarSix.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarSix.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "6") )
		{
		seatAvatarSeven.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarSeven.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarSeven.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarSeven.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "7") )
		{
		seatAvatarEight.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarEight.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarEight.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarEight.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "8") )
		{
		seatAvatarNine.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarNine.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarNine.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarNine.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	if( object.Equals(playerseat, "9") )
		{
		seatAvatarTen.SendMessage("showXCard",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarTen.SendMessage("morphShow",0,SendMessageOptions.DontRequireReceiver);
		seatAvatarTen.SendMessage("showScore",score,SendMessageOptions.DontRequireReceiver);
		seatAvatarTen.SendMessage("longScore",longScore,SendMessageOptions.DontRequireReceiver);
		}
	}
	public	void wipeCards()
	{
		print("wipe the cards...");
	}
	
	/// <summary>
	/// Uses the first three characters of cards as the three flop cards and plays three swishes at
	/// 0, 0.2 and 0.4 s.
	/// </summary>
	public	void loadFlop(string cards)
	{
		flopCard1.setValueOfPlayingCardToChar(cards.Substring(0,1));
		flopCard2.setValueOfPlayingCardToChar(cards.Substring(1,1));
		flopCard3.setValueOfPlayingCardToChar(cards.Substring(2,1));
		Invoke("dealCards",0);
		Invoke("dealCards",0.2f);
		Invoke("dealCards",0.4f);

		flopCard1.moveForward();
		flopCard2.moveForward();
		flopCard3.moveForward();
		
		dealerMessage("Dealing the Flop...");
	}

	public	void doThis(object theData)
	{
		mySocketSend("h"+PlayerID+"|"+ArrayLoc+"|"+theData+"|0");
	}
	
	/// <summary>
	/// who is a position in players; the entry is read without a null check, so callers pass
	/// occupied positions.
	/// </summary>
	public	GameObject gameObjectForPlayer(int who)
	{
		SeatAvatar thePlayer = players[who];
		return thePlayer.gameObject;
	}

	/// <summary>
	/// Returns the origin when the player's object is missing.
	/// </summary>
	public	Vector3 positionForPlayer(int who)
	{
		GameObject playerObject = gameObjectForPlayer(who);
		if (!playerObject)
			return(new Vector3(0,0,0));
		else
			return(playerObject.transform.position);
	}
	
	public	void showBuck()
	{
		// dealer is an index into players, so its requestedSeat is used to name the marker object
		// ("BuckLocation" followed by the seat number).
		int theRealPlayerID = players[dealer].requestedSeat();
		buck.setTarget(GameObject.Find("BuckLocation"+theRealPlayerID));
		print("Show the buck at seat "+theRealPlayerID+" and dealer is "+dealer);
	}
	
	/// <summary>
	/// Splits the text into lines and starts reading at the first; empty input leaves the current
	/// conversation as it was.
	/// </summary>
	public	void updateText(string dText)
	{
		if (dText.Length > 0)
			{
			conversation = dText.Split(char.Parse("\n"));
			currentLine = 0;
			}
	}
	
	public	void loadAndShow(string theTag)
	{
		if (theTag != null && theTag != "")
		{
			TextAsset loadReq;
			if (theTag != "")
			{	
			// The resource name is the tag itself; a failed load prints a message and keeps the
			// current conversation.
			loadReq = (TextAsset)Resources.Load(theTag,typeof(TextAsset));
			if (!loadReq)
				print ("I tried to load "+theTag+" and it failed. So you get nothing.");
			else
				updateText(loadReq.text);
			}
		}
		else
			{
			print ("theTag is empty for loadAndShow. So you get nothing.");		
			}
	}
	
	public	void Update()
	{
	}

	public	void showNextLine()
	{
		// Reads the line at currentLine without advancing it and shows it minus its first two
		// characters, so each line needs at least two characters.
		string nextLine = conversation[currentLine];
		if (displayBox)
			displayBox.text = nextLine.Substring(2);
	}
	
	public	void loadRiver(string cards)
	{
		// Only the first character of cards is used.
		riverCard.setValueOfPlayingCardToChar(cards.Substring(0,1));
		riverCard.moveForward();
		Invoke("dealCards",0);
		dealerMessage("Dealing the River...");
	}
	
	public	void loadTurn(string cards)
	{
		// Only the first character of cards is used, as in loadRiver.
		turnCard.setValueOfPlayingCardToChar(cards.Substring(0,1));
		turnCard.moveForward();
		Invoke("dealCards",0);
		dealerMessage("Dealing the Turn...");
	}
	
	public	void clearCardBacks()
	{
	}

	public	void clearScores()
	{
		// Broadcasts a zero score to the ten fixed seat avatars; seatAvatarOne receives it twice.
		seatAvatarOne.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarOne.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarTwo.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarThree.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarFour.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarFive.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarSix.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarSeven.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarEight.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarNine.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
		seatAvatarTen.SendMessage("setScore",0, SendMessageOptions.DontRequireReceiver);
	}
	public	void folduser(object seat)
	{
		if( object.Equals(seat, this.seat) )
			print ("fold the current user. Yes, you folded.");
		print ("fold this player:" + seat + " for round " + currentRound);
	}

	public	void SplitPot(object numPots)
	{
		print("split the pot");
	}
	
	public	void seeThis(int thisPlayer, string amount, string balance)
	{
	}
	
	public	void raiseThis(int thisPlayer, string amount, string balance)
	{
		maxBet = UnityScript.Lang.UnityBuiltins.parseInt(amount);
	}
	
	public	void muckuser(int seat)
	{
	}

	public	void seatMeBad(object username, object balance, object playerseat, object bet, object active)
	{
		// Matches playerseat against the strings "0" to "9" in the same seat-to-avatar order as
		// showthecards. username and balance must be strings for the casts to succeed.
		if( object.Equals(playerseat, "0") )
			{
			seatAvatarOne.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "1") )
			{
			seatAvatarTwo.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "2") )
			{
			seatAvatarThree.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "3") )
			{
			seatAvatarFour.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "4") )
			{
			seatAvatarFive.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "5") )
			{
			seatAvatarSix.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "6") )
			{
			seatAvatarSeven.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "7") )
			{
			seatAvatarEight.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "8") )
			{
			seatAvatarNine.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
		if( object.Equals(playerseat, "9") )
			{
			seatAvatarTen.seatMe((string)username,(string)balance,System.Convert.ToInt32(playerseat),0,0);
			}
	}

	public	void showcardsifneeded()
	{
		print("show cards for this player ");	
	}

	public	string usernamefromid(int theID)
	{
		string returnValue = "-------";
		// theID is a position in players; the initial dashes are replaced straight away.
		returnValue = players[theID].xUsername();
		return(returnValue);
	}
	
	
	
	public	void catchup()
	{
		mySocketSend("g"+PlayerID+"|"+ArrayLoc+"|"+gameID+"|0");
	}
	
	public	void timedout()
	{
		dealerMessage("Internet connection appears to have closed.");
	}
	
	public	void serverHandleCommand(string theCommand)
	{
	}

	/// <summary>
	/// When collectMoney reports the current pot finished, the index moves on and false is
	/// returned; otherwise true. The betting handlers chain three calls, so they go on as soon as
	/// one returns true, and after three consecutive false results they return and try again on the
	/// next idle tick.
	/// </summary>
	public	bool moveMoneyToPot(int gid)
	{
		bool returnValue = potAvatars[currentPot].collectMoney(this.players);
		if (returnValue==true)
			{
			currentPot++;
			return(false);
			}
		return(true);
	}

	public	int moneyontable(int gid)
	{
		// Sums only positive betAmount values; the array is read without null checks.
		int moneyReturn = 0;
		for (int _i = 0; _i < players.Length; _i++)
			{
			if (players[_i].betAmount() > 0)
				moneyReturn+=players[_i].betAmount();
			}
		return(moneyReturn);
	}
	
	/// <summary>
	/// Checks the ten fixed seat avatars rather than the players array, and reports whether any
	/// status-1 avatar has a balance of 0.
	/// </summary>
	public	bool allInPresent(int gid)
	{
		SeatAvatar sa;
		
		if (seatAvatarOne)
		{
		sa = seatAvatarOne;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarTwo)
		{
		sa = seatAvatarTwo;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarThree)
		{
		sa = seatAvatarThree;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarFour)
		{
		sa = seatAvatarFour;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarFive)
		{
		sa = seatAvatarFive;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarSix)
		{
		sa = seatAvatarSix;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarSeven)
		{
		sa = seatAvatarSeven;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarEight)
		{
		sa = seatAvatarEight;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarNine)
		{
		sa = seatAvatarNine;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		if (seatAvatarTen)
		{
		sa = seatAvatarTen;
		if ((sa.status() == 1) && (sa.balance() == 0))
			return(true);
		}
		return(false);
	}
	
	/// <summary>
	/// First returns true when nobody can go. Outside style 0 the result is always true. In style 0
	/// the answer is yes when all players with money have checked, or when the highest bet is
	/// positive and every status-1 player with money has exactly that betAmount. For example, bets
	/// of 20, 20 and 10 give false, unless the 10 came from a player with no balance left.
	/// </summary>
	public	bool allBetsAreIn(int gid)
	{
		bool returnValue = true;
	
		int whichPlayer = nextSeat(gid,dealer);
		if (whichPlayer == -1)		// you get back -1 if there are no active players to look at
			{
			return(true);
			}
		
		int _i = 0;
		if (style == 0)	// no limit
			{
			bool checkConsidered = checkedOut(1);
				
			int bigBetYet = 0;
			bigBetYet = maxBetPlacedSoFar(gid);
			if (checkConsidered==false)
				{
				if (bigBetYet>0)
					{
					for (_i = 0; _i < players.Length; _i++)
						{
						if (players[_i])
						if (players[_i].status()==1 && players[_i].balance()>0)
							{
							if (players[_i].betAmount() != bigBetYet)
								{
								returnValue = false;
								break;
								}
							}
						}
					}
				else
					{
					// No one has bet yet and not all players have checked, so bets count as in
					// only when at most one player with money is left to act.
					if (activeNonAllInPlayerCount(gid)<=1)
						returnValue = true;
					else
						returnValue = false;
					} // if (bigBetYet==0)
			}
		}
		return(returnValue);
	}

	/// <summary>
	/// True when no status-1 player with a positive balance still has didCheck false, including
	/// when there are no such players at all.
	/// </summary>
	public	bool checkedOut (int gid)
	{
		// we have to check that everyone checked out
		
		bool returnValue = true;
		int _i = 0;
		for (_i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
			if (players[_i].status()==1 && players[_i].balance()>0 && players[_i].didCheck == false)
				{
				returnValue = false;
				break;
				}
			}
		return(returnValue);
	}
	
	public	bool blindsPlaced(int gid)
	{
		if (blindsontable == "true")
			return(true);
		return(false);
	}

	public	void dealPocketcards(int gid)
	{
		// Marks that pockets were dealt before dealing them, which also advances theRound to 2.
		dealtpockets = true;
		handleDealPockets(gid);
	}

	public	void resetHPlayerInfo(int gid)
	{
		 // All five board cards are set back to the same fixed value and moved back before the new
		 // hand.
		 flopCard1.setValueOfPlayingCard("91");
		 flopCard2.setValueOfPlayingCard("91");
		 flopCard3.setValueOfPlayingCard("91");
		 turnCard.setValueOfPlayingCard("91");
		 riverCard.setValueOfPlayingCard("91");

		 flopCard1.moveBack();
		 flopCard2.moveBack();
		 flopCard3.moveBack();
		 turnCard.moveBack();
		riverCard.moveBack();
		 
		int i = 0;
		
		// Clears pocket cards and the per-seat text for the whole array, then drops the
		// blind-check flag set by ActionWillBeBlindCheck.
		for (i = 0; i < players.Length; i++)
			players[i].resetPocketCards();
		for (i = 0; i < playerInfo.Length; i++)
			playerInfo[i].text = "";
		bigBlindCheck = false;
	}

	public	void ShowSingleWinner(int gid)
	{
		// this ignores pots since there can only be one winner by definition.
		// we need to move all the $ into the pot
		moveMoneyToPot(gid);
	}

	/// <summary>
	/// Gives every pot the deck and stops at the first whose testWinners returns 1, returning false
	/// so handleShowWinner stays in round 10; true means no pot returned 1.
	/// </summary>
	public	bool findHWinner(int gid)
	{
		int potIndex = 0;
		bool returnValue = true;

		moveSpotlight(-1);
		
		potIndex = 0;
		for (potIndex = 0; potIndex < potAvatars.Length; potIndex++)
			{
			potAvatars[potIndex].setDeck(deck);
			if (potAvatars[potIndex].testWinners() == 1)
				{
				returnValue = false;
				break;
				}			
			}

		return(returnValue);
	}

	/// <summary>
	/// Compares character by character through ASCIIcharToNum; the first difference decides. "Cb"
	/// against "Ca" ties on C, then 98 beats 97, giving 1. An empty hand2 always loses, and
	/// otherwise hand2 must be at least as long as hand1.
	/// </summary>
	public	int isFirstHandLarger(string hand1, string hand2)
	{
		if (hand2.Length == 0)
			return(1);
		for (int _i = 0; _i < hand1.Length; _i++)
			{
			int p1 = 0;
			int p2 = 0;
			p1 = ASCIIcharToNum(hand1.Substring(_i,1));
			p2 = ASCIIcharToNum(hand2.Substring(_i,1));
			if (p1 > p2)
				return(1);
			if (p1 < p2)
				return(-1);
			}
		return(0);
	}

	/// <summary>
	/// Returns the ASCII code for A–Z, the six characters between Z and a, and a–z; anything else,
	/// including "", returns 65, the same as "A".
	/// </summary>
	public	int ASCIIcharToNum(string myChar)
	{
		if (myChar=="A")
			return(65);
		if (myChar=="B")
			return(66);
		if (myChar=="C")
			return(67);
		if (myChar=="D")
			return(68);
		if (myChar=="E")
			return(69);
		if (myChar=="F")
			return(70);
		if (myChar=="G")
			return(71);
		if (myChar=="H")
			return(72);
		if (myChar=="I")
			return(73);
		if (myChar=="J")
			return(74);
		if (myChar=="K")
			return(75);
		if (myChar=="L")
			return(76);
		if (myChar=="M")
			return(77);
		if (myChar=="N")
			return(78);
		if (myChar=="O")
			return(79);
		if (myChar=="P")
			return(80);
		if (myChar=="Q")
			return(81);
		if (myChar=="R")
			return(82);
		if (myChar=="S")
			return(83);
		if (myChar=="T")
			return(84);
		if (myChar=="U")
			return(85);
		if (myChar=="V")
			return(86);
		if (myChar=="W")
			return(87);
		if (myChar=="X")
			return(88);
		if (myChar=="Y")
			return(89);
		if (myChar=="Z")
			return(90);
		if (myChar=="[")
			return(91);
		if (myChar=="\\")
			return(92);
		if (myChar=="]")
			return(93);
		if (myChar=="^")
			return(94);
		if (myChar=="_")
			return(95);
		if (myChar=="`")
			return(96);
		if (myChar=="a")
			return(97);
		if (myChar=="b")
			return(98);
		if (myChar=="c")
			return(99);
		if (myChar=="d")
			return(100);
		if (myChar=="e")
			return(101);
		if (myChar=="f")
			return(102);
		if (myChar=="g")
			return(103);
		if (myChar=="h")
			return(104);
		if (myChar=="i")
			return(105);
		if (myChar=="j")
			return(106);
		if (myChar=="k")
			return(107);
		if (myChar=="l")
			return(108);
		if (myChar=="m")
			return(109);
		if (myChar=="n")
			return(110);
		if (myChar=="o")
			return(111);
		if (myChar=="p")
			return(112);
		if (myChar=="q")
			return(113);
		if (myChar=="r")
			return(114);
		if (myChar=="s")
			return(115);
		if (myChar=="t")
			return(116);
		if (myChar=="u")
			return(117);
		if (myChar=="v")
			return(118);
		if (myChar=="w")
			return(119);
		if (myChar=="x")
			return(120);
		if (myChar=="y")
			return(121);
		if (myChar=="z")
			return(122);
		return(65);
	}

	/// <summary>
	/// Counts non-null players with status 1.
	/// </summary>
	public	int activePlayerCount(int gid)
	{
		int returnValue = 0;
		int _i = 0;
		for (_i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
			if (players[_i].status() == 1)
				returnValue++;
			}
		return(returnValue);
	}

	/// <summary>
	/// Like activePlayerCount, but also needs a positive balance, so players with no chips left are
	/// excluded.
	/// </summary>
	public	int activeNonAllInPlayerCount(int gid)
	{
		int returnValue = 0;
		int _i = 0;
		for (_i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
			if (players[_i].status() == 1 && players[_i].balance()>0)
				returnValue++;
			}
		return(returnValue);
	}


	public	bool CurrentGoesLast(int gid)
	{
		// True when the player about to be prompted is the dealer, who acts last because play
		// starts after the dealer's position.
		if (pf == dealer)
			return(true);
		
		return(false);
	}

	public	string numToChar(float num)
	{
		string returnValue;
		// Only whole numbers reach the cases; a fractional value maps to -1 and falls to the
		// default.
		switch (num == (int)num ? (int)num : -1)
		{
			case 0 :
			returnValue = "A";
			break;
			case 1 :
			returnValue = "B";
			break;
			case 2 :
			returnValue = "C";
			break;
			case 3 :
			returnValue = "D";
			break;
			case 4 :
			returnValue = "E";
			break;
			case 5 :
			returnValue = "F";
			break;
			case 6 :
			returnValue = "G";
			break;
			case 7 :
			returnValue = "H";
			break;
			case 8 :
			returnValue = "I";
			break;
			case 9 :
			returnValue = "J";
			break;
			case 10 :
			returnValue = "K";
			break;
			case 11 :
			returnValue = "L";
			break;
			case 12 :
			returnValue = "M";
			break;
			case 13 :
			returnValue = "N";
			break;
			case 14 :
			returnValue = "O";
			break;
			case 15 :
			returnValue = "P";
			break;
			case 16 :
			returnValue = "Q";
			break;
			case 17 :
			returnValue = "R";
			break;
			case 18 :
			returnValue = "S";
			break;
			case 19 :
			returnValue = "T";
			break;
			case 20 :
			returnValue = "U";
			break;
			case 21 :
			returnValue = "V";
			break;
			case 22 :
			returnValue = "W";
			break;
			case 23 :
			returnValue = "X";
			break;
			case 24 :
			returnValue = "Y";
			break;
			case 25 :
			returnValue = "Z";
			break;
			case 26 :
			returnValue = "a";
			break;
			case 27 :
			returnValue = "b";
			break;
			case 28 :
			returnValue = "c";
			break;
			case 29 :
			returnValue = "d";
			break;
			case 30 :
			returnValue = "e";
			break;
			case 31 :
			returnValue = "f";
			break;
			case 32 :
			returnValue = "g";
			break;
			case 33 :
			returnValue = "h";
			break;
			case 34 :
			returnValue = "i";
			break;
			case 35 :
			returnValue = "j";
			break;
			case 36 :
			returnValue = "k";
			break;
			case 37 :
			returnValue = "l";
			break;
			case 38 :
			returnValue = "m";
			break;
			case 39 :
			returnValue = "n";
			break;
			case 40 :
			returnValue = "o";
			break;
			case 41 :
			returnValue = "p";
			break;
			case 42 :
			returnValue = "q";
			break;
			case 43 :
			returnValue = "r";
			break;
			case 44 :
			returnValue = "s";
			break;
			case 45 :
			returnValue = "t";
			break;
			case 46 :
			returnValue = "u";
			break;
			case 47 :
			returnValue = "v";
			break;
			case 48 :
			returnValue = "w";
			break;
			case 49 :
			returnValue = "x";
			break;
			case 50 :
			returnValue = "y";
			break;
			case 51 :
			returnValue = "z";
			break;
			default:
				returnValue = "0";
				break;
		}
		return(returnValue);
	}
	
	public	void botsLeave(int gid)
	{
	}

	public	void poofSound()
	{
		// play the audio cue
		GameObject go = GameObject.Find("Poof");
		if (go)
			{
			AudioSource a = (AudioSource)go.GetComponent("AudioSource");
			if (a)
				a.Play();
			}
	}
	
	/// <summary>
	/// Parks each player with a balance at or below smallBet who is not already at (100,0,100). The
	/// poof sounds are staggered 0.2 s per index, bots are set to zero money, and the parked
	/// position keeps a player from being parked twice.
	/// </summary>
	public	void hideLosers(int gid)
	{
		int _thisTotal = players.Length;
		int _i = 0;
		for (_i = 0; _i < _thisTotal; _i++)
			{
			if (players[_i].balance() <= smallBet && (players[_i].transform.position != new Vector3(100,0,100)))
				{
				//hide the player out of site on the floor
				Object clone;
				clone = Instantiate (playerPoof, players[_i].transform.position, Quaternion.identity);
				Invoke("poofSound",_i*0.2f);
				players[_i].transform.position = new Vector3(100,0,100);
				if (players[_i].isABot)
					players[_i].myBalance = 0;
				Destroy (clone, 2);
				}
			}
			
		// Chips left in the pot are destroyed one after another, starting 1 s from now and 0.1 s
		// apart.
		GameObject[] potChips = GameObject.FindGameObjectsWithTag("ChipsInPot");
		for (_i = 0; _i < potChips.Length; _i++)
		Destroy(potChips[_i],1+_i*0.1f);
	}
	
	public	void hResetWhoGoesFirst(int gid)
	{
		// The first player after the dealer becomes both currentPlayer and pf; when nobody can go,
		// those keep their values but the round reset below still runs.
		int whoGoesFirst = nextSeat(gid,dealer);
		if (whoGoesFirst != -1)
			{
			currentPlayer = whoGoesFirst;
			pf = currentPlayer;
			goesFirst = 1;
			}
		
		int _i = 0;
		for (_i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
			if (players[_i].status()==1)
				players[_i].resetForNewRound();
			}
	}
	
	public	void zeroPots(int gid)
	{
	}
	
	/// <summary>
	/// With at most one player with money left, the first status-1 player who has not shown is made
	/// to show and false is returned, so repeated calls reveal one player per call. Otherwise,
	/// style 0 needs every status-1 player to have shown.
	/// </summary>
	public	bool allCardsAreShown(int gid)
	{
		bool allShown = false;
		int _i = 0;
		
		int tactivePlayerCount = activeNonAllInPlayerCount(gid);
		
		print("tactivePlayerCount in allCardsAreShown is "+tactivePlayerCount);
		
		if (tactivePlayerCount==1)
		{
			allShown = true;
			for (_i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
				
			if (players[_i].status()==1 && players[_i].hasShownCards()==false)
				{
				players[_i].show(true);		// show him to yourself if he doesn't have a card back on

				return(false);					// force them to show their own cards so everyone is consistent
				}
			}
		}
		else if (tactivePlayerCount==0)
		{
		allShown = true;
		for (_i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
				
			if (players[_i].status()==1 && players[_i].hasShownCards()==false)
				{
				players[_i].show(true);		// show him to yourself if he doesn't have a card back on
				return(false);
				}
			}
		}
		
				
		// otherwise, verify that all cards for all players that have not folded are shown
		
		if (style == 0)	// no limit
			{
				for (_i = 0; _i < players.Length; _i++)
					{
					if (players[_i])
					if (players[_i].status()==1)
						{
						if (players[_i].hasShownCards()==true)
							allShown=true;
						else
							{
							allShown=false;
							break;
							}
						}
					}
			}
		
		return(allShown);
	}

	/// <summary>
	/// Each tick either handles one queued command or, with the queue empty, advances the hand
	/// stage; both wait while isMoving is false.
	/// </summary>
	public	void serverIdle()
	{
		if (pauseGame==true)
			return;

		if (lastNudge >= Time.time + idleTime)
			{
			return;
			}
		lastNudge = Time.time;

		if (isMoving == true)
		{
			if (dataStream.Length == 0)
			{
				Possibly_Increment_Round(1);
			}
			else 
			{
				handleBucketLine();
			}
		}
	}
	
	public	void handleBucketLine()
	{
		runbucketline();
	}
	
	/// <summary>
	/// handleSingleWinner runs first and may jump straight to round 8. Round 1 is normally passed
	/// in one step, because handleAnteUp sets it and dealPocketcards moves it to 2 within the same
	/// call.
	/// </summary>
	public	void Possibly_Increment_Round(int gid)
	{
		handleSingleWinner(gid);
		
		if (theRound == 0)	// ante up
			{
			handleAnteUp(gid);
			}
		
		else if (theRound == 1)	// deal pockets
			{
			print("dealpockets");
			startMoving();	// wait so that players can see their cards before you have them bet
			}
		else if (theRound == 2)	// betting 1
			{
			handleFirstBet(gid);
			startMoving();	// wait so that players can see the bet before you have them bet
			}
		else if (theRound == 3)	// deal flop
			{
			print("dealflop");
			handleDealFlop(gid);
			startMoving();
			}
		else if (theRound == 4)	// betting 2
			{
			handleSecondBet(gid);
			startMoving();	// wait so that players can see the bet before you have them bet
			}
		else if (theRound == 5)	// deal turn
			{
			handleDealTurn(gid);
			startMoving();	// wait so that players can see their cards before you have them bet
			}
		else if (theRound == 6)	// betting 3
			{
			handleThirdBet(gid);
			startMoving();	// wait so that players can see the bet before you have them bet
			}
		else if (theRound == 7)	// deal river
			{
			handleDealRiver(gid);
			startMoving();	// wait so that players can see their cards before you have them bet
			}
		else if (theRound == 8)	// bet 4 (river)
			{
			handleFinalBet(gid);
			startMoving();	// wait so that players can see the bet before you have them bet
			}
		else if (theRound == 9)	// show down
			{
			handleShowDown(gid);
			startMoving();
			}
		else if (theRound == 10)	// show winner
			{
			handleShowWinner(gid);
			startMoving();
			}
		else if (theRound == 11)	// clear round and restart
			{
			handleRestart(gid);
			}
	}
	
	/// <summary>
	/// Waits on each tick until blindsontable is "true", then deals pockets, which leaves the hand
	/// in round 2.
	/// </summary>
	public	void handleAnteUp(int gid)
	{
		updatePersonalScore();
		if (blindsPlaced(gameID)==true)
			{
			theRound = 1;
			dealPocketcards(gameID);
			}
	}
	
	/// <summary>
	/// Player index i receives deck characters 5+2i and 6+2i, so index 0 gets 5–6 and index 3 gets
	/// 11–12; the 52-character deck covers indices up to 22. Each player gets two swishes, the
	/// second 1.5 s after the first.
	/// </summary>
	public	void handleDealPockets(int gid)
	{
		justchecked = false;
		timesupat = Time.time + 30;
		theRound = 2;
		
		for (int _i = 0; _i < players.Length; _i++)
			{
			players[_i].setPocketCards(deck.Substring((_i*2)+5,2), _i * 0.1f);
			Invoke("dealCards",_i * 0.1f);
			Invoke("dealCards",1.5f+(_i * 0.1f));
			}
	}
	
	public void dealCards()
	{
		if (dealerSwisher)
			{
			dealerSwisher.pitch = Random.Range(0.8f,1.2f);
			dealerSwisher.Play();
			}
	}
	
	/// <summary>
	/// Only during rounds 2 to 8: saves the bot seats and, when at most one status-1 player
	/// remains, jumps to round 8 so the final betting handler collects chips and moves to showdown.
	/// </summary>
	public	void handleSingleWinner(int gid)
	{
		// if there is only one active player go to next round

		if (theRound < 2)
			return;

		if (theRound >= 9)
			return;
		
		int tactivePlayerCount = activePlayerCount(gid);
		
		storeCurrentPlayers(gid);
		
		if (tactivePlayerCount<=1)
			{
			theRound = 8;
			}
	}
	
	/// <summary>
	/// Three phases: collect chips while gatheringMoney is set and then move to the flop; start
	/// collecting once bets are level; or skip collection and go to the flop when nothing is on the
	/// table and a check has gone round.
	/// </summary>
	public	void handleFirstBet(int gid)
	{
		if (gatheringMoney == true)
			{
			if (!moveMoneyToPot(gid))
				if (!moveMoneyToPot(gid))
					if (!moveMoneyToPot(gid))
						return;
			
			gatheringMoney = false;
			maxBet = 0;
			timesupat = Time.time + 10;
			hResetWhoGoesFirst(1);
			theRound = 3;
			}
		else if (allBetsAreIn(gid))
			{
			print("okay, allBetsAreIn says we should proceed to the next level.");
			gatheringMoney = true;
			}
		else if (moneyontable(gameID) == 0 && justchecked == true)
			{
			print("okay, moneyontable says 0 and justchecked is true. We should proceed to the next level.");
			timesupat = Time.time + 30;
			hResetWhoGoesFirst(1);
			theRound = 3;
			}
	}
	
	/// <summary>
	/// The first five deck characters are the board: flop, turn and river.
	/// </summary>
	public	string theDeck()
	{
		string cards = deck.Substring(0,5);
		return(cards);
	}
	
	/// <summary>
	/// Deals characters 0–2, resets who acts first and sets the flop betting amount to smallBet.
	/// </summary>
	public	void handleDealFlop(int gid)
	{
		
		loadFlop(deck.Substring(0,3));
		hResetWhoGoesFirst(1);	// sets the pf variable back to the first playable player
		
		theRound = 4;
		
		updatePersonalScore();
		storeCurrentPlayers(gameID);
		maxBet = smallBet;
	
	}
	
	public	void updatePersonalScore()
	{
		for (int _i = 0; _i < players.Length; _i++)
			{
			if (players[_i])
				players[_i].updatePersonalScore();
			}
	}
	
	/// <summary>
	/// Same phases as handleFirstBet, leading to round 5. The skip without collecting also needs
	/// the dealer to be the player about to act.
	/// </summary>
	public	void handleSecondBet(int gid)
	{
		if (gatheringMoney == true)
			{
			if (!moveMoneyToPot(gid))
				if (!moveMoneyToPot(gid))
					if (!moveMoneyToPot(gid))
						return;
			
			gatheringMoney = false;
			maxBet = 0;
			timesupat = Time.time + 10;
			hResetWhoGoesFirst(1);	// sets the pf variable back to the first playable player
			theRound = 5;
			}
		else if (allBetsAreIn(gid))
			{
			print("okay, 2.");
			gatheringMoney = true;
			}
		else if (CurrentGoesLast(gameID) == true && moneyontable(gameID) == 0 && justchecked == true)
			{
			timesupat = Time.time + 30;
			hResetWhoGoesFirst(1);	// sets the pf variable back to the first playable player
			theRound = 5;
			}
	}
	
	/// <summary>
	/// Deals character 3, saves the bots and sets the betting amount for the turn to bigBet.
	/// </summary>
	public	void handleDealTurn(int gid)
	{
		justchecked = false;
		timesupat = Time.time + 30;
		loadTurn(deck.Substring(3,1));
		theRound = 6;
		
		updatePersonalScore();
		storeCurrentPlayers(gid);

		hResetWhoGoesFirst(1);
		maxBet = bigBet;
	}
	
	/// <summary>
	/// Same phases as handleSecondBet, leading to round 7, and also clears justchecked when it
	/// skips collection.
	/// </summary>
	public	void handleThirdBet(int gid)
	{
		if (gatheringMoney == true)
			{
			if (!moveMoneyToPot(gid))
				if (!moveMoneyToPot(gid))
					if (!moveMoneyToPot(gid))
						return;
			
			gatheringMoney = false;
			maxBet = 0;
			timesupat = Time.time + 10;
			
			hResetWhoGoesFirst(1);	// sets the pf variable back to the first playable player
	
			theRound = 7;
			}
		else if (allBetsAreIn(gid))
			{
			print("okay, 3.");
			gatheringMoney = true;
			}
		else if (CurrentGoesLast(gameID) == true && moneyontable(gameID) == 0 && justchecked == true)
			{
			print("Checked?...handleThirdBet");
			timesupat = Time.time + 30;
			justchecked = false;
			
			hResetWhoGoesFirst(1);
			theRound = 7;
			}
	}
	
	/// <summary>
	/// Deals character 4 and sets the river betting amount to bigBet.
	/// </summary>
	public	void handleDealRiver(int gid)
	{
		justchecked = false;
		timesupat = Time.time + 30;
	
		loadRiver(deck.Substring(4,1));
		hResetWhoGoesFirst(1);	// sets the pf variable back to the first playable player
		theRound = 8;
		
		updatePersonalScore();
		storeCurrentPlayers(gid);
				
		maxBet = bigBet;
		print("going?...handleDealRiver");
	}
	
	/// <summary>
	/// Same phases as handleThirdBet, leading to showdown (round 9).
	/// </summary>
	public	void handleFinalBet(int gid)
	{
		if (gatheringMoney == true)
			{
			if (!moveMoneyToPot(gid))
				if (!moveMoneyToPot(gid))
					if (!moveMoneyToPot(gid))
						return;
			
			gatheringMoney = false;
			maxBet = 0;
			timesupat = Time.time + 10;
			
			hResetWhoGoesFirst(1);	// sets the pf variable back to the first playable player
	
			theRound = 9;
			}
		else if (allBetsAreIn(gid))
			{
			print("okay, 4.");
			gatheringMoney = true;
			}
		else if (CurrentGoesLast(gameID) == true && moneyontable(gameID) == 0 && justchecked == true)
			{
			timesupat = Time.time + 30;
			justchecked = false;
			timesupat = Time.time + 30;
			hResetWhoGoesFirst(1);	// sets the pf variable back to the first playable player
			theRound = 9;
			print("reset?...handleFinalBet");
			}
	}
	
	/// <summary>
	/// Moves to the winner stage at once when one status-1 player remains; otherwise it waits, with
	/// allCardsAreShown revealing hands one call at a time.
	/// </summary>
	public	void handleShowDown(int gid)
	{
		int tactivePlayerCount = activePlayerCount(gid);
		if (tactivePlayerCount == 1)
			{
			timesupat = Time.time + 30;
			theRound = 10;		
			}
		else if (allCardsAreShown(gameID))
			{
			timesupat = Time.time + 30;
			theRound = 10;
			}
	}
	
	/// <summary>
	/// Stays in round 10 until findHWinner reports that no pot returned 1.
	/// </summary>
	public	void handleShowWinner(int gid)
	{
		// if at least one pot is not over we stay in this round
		if ( findHWinner(gameID) == true)
			theRound = 11;
		
		storeCurrentPlayers(gid);
	}
	
	/// <summary>
	/// Three passes, each sending every character to the front or the back of a new string;
	/// Random.Range(0,100) gives 51–99 for the front. For example, with A front, B back and C
	/// front, "ABC" becomes "CAB". The set of cards never changes, and turning shuffleThoseCards
	/// off keeps the previous order.
	/// </summary>
	public	void shuffleAllCards()
	{
		if (!shuffleThoseCards)
			return;
		
		string shuffledDeck = "";
		int _i = 0;
		for (_i = 0; _i < deck.Length; _i++)
			{
			if (Random.Range(0,100) > 50)
				shuffledDeck = deck.Substring(_i,1) + shuffledDeck;
			else
				shuffledDeck = shuffledDeck + deck.Substring(_i,1);
			}
		
		deck = shuffledDeck;
		
		shuffledDeck = "";
		for (_i = 0; _i < deck.Length; _i++)
			{
			if (Random.Range(0,100) > 50)
				shuffledDeck = deck.Substring(_i,1) + shuffledDeck;
			else
				shuffledDeck = shuffledDeck + deck.Substring(_i,1);
			}

		deck = shuffledDeck;
		shuffledDeck = "";
		for (_i = 0; _i < deck.Length; _i++)
			{
			if (Random.Range(0,100) > 50)
				shuffledDeck = deck.Substring(_i,1) + shuffledDeck;
			else
				shuffledDeck = shuffledDeck + deck.Substring(_i,1);
			}

		deck = shuffledDeck;
	}

	/// <summary>
	/// Removes broke players, saves seats, then either ends the run (bank at or below smallBet resets
	/// progress and loads the first scene) or counts down. The next hand starts 8 s later through
	/// handleRestartNow.
	/// </summary>
	public	void handleRestart(int gid)
	{
		if (pauseGame==true)
			return;
		
		// call hide losers
		hideLosers(gameID);
		storeCurrentPlayers(gameID);

		int bank = PlayerPrefs.GetInt("Bank",500);
		// Bank at or below smallBet ends the run: level progress and the in-progress flag are
		// reset before scene 0 loads.
		if (bank <= smallBet)
			{		
			PlayerPrefs.SetInt("HighestCompletedLevel", 0);
			PlayerPrefs.SetInt("gameInProgress",0);
			dealerMessage ("Goodbye...");
			
			Application.LoadLevel(0);
			}
		else
			{
			// Round 11 calls this on every idle tick, so the countdown drops by one per tick while
			// it stays positive.
			if (dealerCountdown>0)
				{
				dealerMessage("next game starts in "+dealerCountdown+" seconds...");
				dealerCountdown--;
				}
			}
		// Each tick schedules another handleRestartNow 8 s later; the first one to run calls
		// CancelInvoke, which drops the rest.
		Invoke("handleRestartNow",8);
	}

	/// <summary>
	/// Starts at 4 for the first hand; handleRestartNow sets it to 2 for each later hand.
	/// </summary>
	public	int	dealerCountdown = 4;
	
	/// <summary>
	/// The order matters. All pending invokes are cancelled before fireUpEngines restarts the
	/// timers. Players are reordered before the dealer moves, because dealer is an array position.
	/// Who acts first is chosen only after the dealer has moved.
	/// </summary>
	public	void handleRestartNow ()
	{
		if (pauseGame==true)
		{
			return;
		}
		
		dealerCountdown = 2;
		moveSpotlight(-1);
		dealerMessage("");
		dealerMessage("Starting game...");
		
		CancelInvoke();
		
		gameNumber = Time.time;
		
		currentPot = 0;
		allInCount = 0;
		
		shuffleAllCards();

		botsLeave(gameID);
		
		reorderPlayers(gameID);

		// reset all cards in play
		resetHPlayerInfo(gameID);

		// This may end the run and load scene 0 when fewer than two players can go.
		incrementDealer(gameID);
		
		hResetWhoGoesFirst(gameID);
		
		blindsontable = "false";

		zeroPots(gameID);
		
		theRound = 0;
		timesupat = Time.time + 30;
		fireUpEngines();
	}

	public	int whoseTurn(int gid)
	{
		return(currentPlayer);
	}

	/// <summary>
	/// A status-1 player can go while holding money; from round 9 on, a status-1 player with no
	/// balance also counts, so showdown reaches players who are all in.
	/// </summary>
	public	bool CanGo(int gid, int seatNum)
	{
		if (players[seatNum] && players[seatNum].status() == 1)
			{
			if (players[seatNum].balance() > 0)
				return(true);
			if (theRound >= 9)
				return(true);
			}
		return(false);
	}

	public	void nextTurn(int gid)
	{
		// The turn stays with the current player when nobody can go.
		int next = nextSeat(gid,currentPlayer);
		if (next != -1)
			{
			currentPlayer = next;
			pf = currentPlayer;
			}
	}

	public	int numberOfPlayersWhoCanGo(int gid)
	{
		int returnValue = 0;
		for (int _i = 0; _i < players.Length; _i++)
			{
			if (CanGo(gid,_i) == true)
				returnValue++;
			}
		return(returnValue);
	}

	/// <summary>
	/// Searches from the position after seat to the end, then from 0. With 5 players and seat 4,
	/// the search starts at 0. Because the second pass includes seat itself, a lone eligible player
	/// gets its own position back.
	/// </summary>
	public	int nextSeat(int gid, int seat)
	{
		if (numberOfPlayersWhoCanGo(gid) < 1)
			return(-1);

		// start looking at the seat after this one and wrap around the table
		int _i = seat;
		if (_i == players.Length - 1)
			_i = 0;
		else
			_i++;
		for (; _i < players.Length; _i++)
			{
			if (CanGo(gameID,_i) == true)
				return(_i);
			}
		for (_i = 0; _i < players.Length; _i++)
			{
			if (CanGo(gameID,_i) == true)
				return(_i);
			}
		print("Error in nextSeat for game #"+gid+" -- No valid players found!");
		return(-1);
	}

	/// <summary>
	/// A single letter at index i in the 52-letter alphabet gives rank 2 + i%13 and suit 1 + i/13.
	/// "A" gives (2,1), "N" gives (2,2) and "z" gives (14,4); any other input gives (0,0,0).
	/// </summary>
	public	Vector3 CharToCard(string c)
	{
		// x is the rank from 2 to 14 (ace), y is the suit from 1 to 4
		Vector3 card = new Vector3(0,0,0);
		int index = -1;
		if (c != null && c.Length == 1)
			index = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".IndexOf(c);
		if (index >= 0)
			{
			card.x = 2 + (index % 13);
			card.y = 1 + (index / 13);
			}
		return(card);
	}

	public	float straight(float a, float b, float c, float d, float e)
	{
		float returnValue = 0;
		float highest = 0;
		if (a > highest)
			highest = a;
		if (b > highest)
			highest = b;
		if (c > highest)
			highest = c;
		if (d > highest)
			highest = d;
		if (e > highest)
			highest = e;
		// Needs the four ranks just below the highest. 9,8,7,6,5 gives 1, while a repeated rank
		// such as 9,9,8,7,6 leaves 5 missing and gives 0.
		if (isfloathere(highest-1,a,b,c,d,e) != 0 && isfloathere(highest-2,a,b,c,d,e) != 0 && isfloathere(highest-3,a,b,c,d,e) != 0 && isfloathere(highest-4,a,b,c,d,e) != 0)
			returnValue = 1;
		return(returnValue);
	}

	/// <summary>
	/// Checks hand classes from strongest to weakest and returns the first match: 118 down to 110,
	/// or 65 + high - 1 when nothing matches. With 14 as the highest rank that is 78; with 7 it is
	/// 71.
	/// </summary>
	public	float cardScore(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		float high = highcard(a,b,c,d,e);
		// The count is over all ten card pairs, not pair groups: one pair gives 1, two pair 2,
		// trips 3, four of a kind 6. A full house gives 4 (3 + 1) and is left to fullhouse().
		float numPairs = pairs(a,b,c,d,e);
		float returnValue = 0;
		if (royalflush(a,b,c,d,e) != 0)
			returnValue = 118;
		else if (straightflush(a,b,c,d,e) != 0)
			returnValue = 117;
		else if (numPairs == 6)
			returnValue = 116;
		else if (fullhouse(a.x,b.x,c.x,d.x,e.x) != 0)
			returnValue = 115;
		else if (flush(a,b,c,d,e) != 0)
			returnValue = 114;
		else if (straight(a.x,b.x,c.x,d.x,e.x) != 0)
			returnValue = 113;
		else if (numPairs == 3)
			returnValue = 112;
		else if (numPairs == 2)
			returnValue = 111;
		else if (numPairs == 1)
			returnValue = 110;
		else
			returnValue = 65 + (high - 1);
		return(returnValue);
	}

	public	string cardScoreDescription(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		string high = highcardDescription(a,b,c,d,e);
		float numPairs = pairs(a,b,c,d,e);
		// The pair rank comes from the first of a, b or c that has a duplicate, else d. For
		// 3,9,9,13,5, b matches, which gives "a Pair of 9s".
		Vector3 pairCard = numclones(a.x,b.x,c.x,d.x,e.x) != 0 ? a : numclones(b.x,a.x,c.x,d.x,e.x) != 0 ? b : numclones(c.x,a.x,b.x,d.x,e.x) != 0 ? c : d;
		string returnValue = "";
		if (royalflush(a,b,c,d,e) != 0)
			returnValue = "Royal Flush";
		else if (straightflush(a,b,c,d,e) != 0)
			returnValue = "Straight Flush";
		else if (numPairs == 6)
			returnValue = "Four of a Kind";
		else if (fullhouse(a.x,b.x,c.x,d.x,e.x) != 0)
			returnValue = "Full House";
		else if (flush(a,b,c,d,e) != 0)
			returnValue = "Flush";
		else if (straight(a.x,b.x,c.x,d.x,e.x) != 0)
			returnValue = "Straight";
		else if (numPairs == 3)
			returnValue = "Three of a Kind";
		else if (numPairs == 2)
			returnValue = "Two Pair";
		else if (numPairs == 1)
			returnValue = "a Pair of " + highcardDescription(pairCard,pairCard,pairCard,pairCard,pairCard) + "s";
		else
			returnValue = "High card " + high;
		return(returnValue);
	}

	/// <summary>
	/// Largest rank (x) among the five cards, or 0 if none is positive.
	/// </summary>
	public	float highcard(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		float highest = 0;
		if (a.x > highest)
			highest = a.x;
		if (b.x > highest)
			highest = b.x;
		if (c.x > highest)
			highest = c.x;
		if (d.x > highest)
			highest = d.x;
		if (e.x > highest)
			highest = e.x;
		return(highest);
	}

	public	string highcardDescription(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		float highest = highcard(a,b,c,d,e);
		// 14 to 11 get face names; other ranks print as numbers, such as "10".
		if (highest == 14)
			return("Ace");
		if (highest == 13)
			return("King");
		if (highest == 12)
			return("Queen");
		if (highest == 11)
			return("Jack");
		return("" + highest);
	}

	public	float straightflush(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		float returnValue = 0;
		// flush returns 5 and straight returns 1 on success, so both must match; cardScore only
		// tests for a non-zero result.
		if (flush(a,b,c,d,e) == 5 && straight(a.x,b.x,c.x,d.x,e.x) == 1)
			returnValue = 9;
		return(returnValue);
	}

	public	float royalflush(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		float returnValue = 0;
		// A straight flush that contains rank 14.
		if (flush(a,b,c,d,e) == 5 && straight(a.x,b.x,c.x,d.x,e.x) == 1 && isfloathere(14,a.x,b.x,c.x,d.x,e.x) != 0)
			returnValue = 1;
		return(returnValue);
	}

	public	float pairs(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		// Compares all ten pairs of cards: one pair gives 1, two pair 2, trips 3, a full house 4,
		// and four of a kind 6.
		float returnValue = 0;
		if (a.x == b.x) returnValue += 1;
		if (a.x == c.x) returnValue += 1;
		if (a.x == d.x) returnValue += 1;
		if (a.x == e.x) returnValue += 1;
		if (b.x == c.x) returnValue += 1;
		if (b.x == d.x) returnValue += 1;
		if (b.x == e.x) returnValue += 1;
		if (c.x == d.x) returnValue += 1;
		if (c.x == e.x) returnValue += 1;
		if (d.x == e.x) returnValue += 1;
		return(returnValue);
	}

	public	float flush(Vector3 a, Vector3 b, Vector3 c, Vector3 d, Vector3 e)
	{
		float returnValue = 0;
		// Returns 5 when all five suits (y) are equal, otherwise 0.
		if (a.y == b.y && b.y == c.y && c.y == d.y && d.y == e.y)
			returnValue = 5;
		return(returnValue);
	}

	public	float fullhouse(float a, float b, float c, float d, float e)
	{
		float returnValue = 0;
		float other = 0;
		// Counts how many of b to e share a's rank: 2 puts a in a triple, 1 in a pair; 0 or 3
		// can't form a full house here.
		float clones = numclones(a,b,c,d,e);
		if (clones == 2)
			{
			// With a in the triple, the other rank shows up twice among b..e, e.g. 5,5,5,9,9 gives
			// other 9 and numclones(9,5,5,9,9) = 2; with a in the pair it shows up three times.
			other = firstnotthis(a,b,c,d,e);
			if (numclones(other,b,c,d,e) == 2)
				returnValue = 1;
			}
		else if (clones == 1)
			{
			other = firstnotthis(a,b,c,d,e);
			if (numclones(other,b,c,d,e) == 3)
				returnValue = 1;
			}
		return(returnValue);
	}

	/// <summary>
	/// Returns 1 when x equals any of the five values, otherwise 0.
	/// </summary>
	public	float isfloathere(float x, float a, float b, float c, float d, float e)
	{
		if (x == a || x == b || x == c || x == d || x == e)
			return(1);
		return(0);
	}

	/// <summary>
	/// First of b to e whose value differs from a, or 0 when all five are equal.
	/// </summary>
	public	float firstnotthis(float a, float b, float c, float d, float e)
	{
		if (a != b)
			return(b);
		if (a != c)
			return(c);
		if (a != d)
			return(d);
		if (a != e)
			return(e);
		return(0);
	}

	/// <summary>
	/// How many of b to e equal a, from 0 to 4.
	/// </summary>
	public	float numclones(float a, float b, float c, float d, float e)
	{
		float returnValue = 0;
		if (a == b) returnValue += 1;
		if (a == c) returnValue += 1;
		if (a == d) returnValue += 1;
		if (a == e) returnValue += 1;
		return(returnValue);
	}
}
