/// <summary>
/// Represents one player seat at a poker table, either the local human or a bot, holding its name,
/// balance, current bet, two pocket cards and the status the table reads. Start wires up scene
/// objects, loads saved values from PlayerPrefs and schedules joining the Server held in "table",
/// which then drives play through setPocketCards, yourTurn, resetForNewRound and resetPocketCards.
/// Betting actions change myBet and myBalance and report a string such as "C2|500|9500" (letter,
/// seat, bet, balance) through table.takeAction. Bots choose a move inside yourTurn from a hand
/// score computed by NewCardScoring. For the human, the option code is stored in myOptions and
/// turned into visible button sets each frame by Update and xGUI. Winnings and purchases are
/// animated by scheduled dinkIt calls that step a visible balance toward the real one, and the
/// human's balance is written back to PlayerPrefs on each display refresh and on quit.
/// </summary>
[System.Serializable]
public class SeatAvatar : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Seat index asked for when joining; addMeNow also uses it to stagger the join delay.
    /// </summary>
    public int myRequestedSeat;
    public string myName;
    public bool isABot;
    public UnityEngine.Vector2 scrollPosition;
    /// <summary>
    /// Seat actually assigned, as returned by table.addMe; superUpdateInfo writes nothing while it
    /// is below zero.
    /// </summary>
    public int mySeat;
    /// <summary>
    /// Chips not yet committed to the pot; for the human it is saved under the PlayerPrefs key
    /// "Bank".
    /// </summary>
    public int myBalance;
    /// <summary>
    /// Total put in during the current betting round, which call and raise treat as already paid;
    /// resetForNewRound and resetPocketCards clear it.
    /// </summary>
    public int myBet;
    /// <summary>
    /// Two characters, the first and second pocket card, read with Substring(0,1) and
    /// Substring(1,1); hand scoring appends board characters or dashes to it.
    /// </summary>
    public string myCards;
    /// <summary>
    /// 1 means in the hand, 0 means folded (set in delayFold) and -1 means out of play after a hand
    /// ended with a balance under 5; setPocketCards deals to the seat only when this is 1.
    /// </summary>
    public int myStatus = 1;
    public Server table;
    /// <summary>
    /// Total bet to match on this turn, set by yourTurn and used by call, botRaise and the raise
    /// slider.
    /// </summary>
    public int currentBet;
    public UnityEngine.TextMesh nameBoard;
    public UnityEngine.TextMesh balanceBoard;
    public UnityEngine.TextMesh betBoard;
    public PlayingCard pocketCard1;
    public PlayingCard pocketCard2;
    public ChipStack potStack;
    public CardAttractor myCardAttractor;
    public bool shownCards = false;
    /// <summary>
    /// Option code from the last yourTurn for the human: "A" posts a blind, "B" shows the open
    /// buttons, "C", "D" and "E" show the other button sets, and "Z" shows none.
    /// </summary>
    public string myOptions = "Z";
    /// <summary>
    /// Chat log text; dealerMessage and chatMessage append lines to it for the human only.
    /// </summary>
    public string hitList = "'Player' has entered the room.";
    public UnityEngine.GUISkin mySkin;
    public UnityEngine.GUISkin tableSkin;
    public UnityEngine.Vector3 sitHereLocation;
    public UnityEngine.GameObject pictureBoard;
    public NewCardScoring cardScoreThing;
    public UnityEngine.GameObject winnerCircle;
    public UnityEngine.Vector3 offset;
    public bool isUpAndDownTable = true;
    public bool didRaise = false;
    /// <summary>
    /// Rolled between 1 and 199 each hand in resetPocketCards; values below 11 put the bot in its
    /// bluffing branch for rounds before 6.
    /// </summary>
    public int willBluff;
    public UnityEngine.AudioSource dink;
    public UnityEngine.Texture foldTexture;
    public UnityEngine.Texture blindTexture;
    public UnityEngine.Texture callTexture;
    public UnityEngine.Texture checkTexture;
    public UnityEngine.Texture openTexture;
    public UnityEngine.Texture showTexture;
    public UnityEngine.Texture goAllinButton;
    public UnityEngine.Texture raisex2Button;
    public UnityEngine.Texture raise100Button;
    public UnityEngine.Texture raise1000Button;
    public UnityEngine.Texture raise10000Button;
    public UnityEngine.Texture raise100000Button;
    public UnityEngine.Texture justRaiseButton;
    public UnityEngine.Color originalColor;
    public UnityEngine.Texture raise25Button;
    public UnityEngine.Texture raise5Button;
    public UnityEngine.AudioSource checkSound;
    public UnityEngine.Texture raiseClosedTexture;
    public object raiseIsOpen;
    /// <summary>
    /// Balance shown on the human's bank display; it lags behind myBalance while win animations
    /// step it up by dinkAmount.
    /// </summary>
    public int visibleBalance;
    /// <summary>
    /// Step added by each dinkIt call, chosen from the size of the amount won or bought.
    /// </summary>
    public int dinkAmount;
    public int cheats = 0;
    public UnityEngine.GameObject cheatObject;
    /// <summary>
    /// Stake read from PlayerPrefs "smallBet" (default 500) for the human; the bot logic compares
    /// it with 5000 and 10000 and adds it into raise sizes.
    /// </summary>
    public int baseBetAmount = 0;
    /// <summary>
    /// Set while a bot's check or fold waits on Invoke, so repeat calls do not schedule a second
    /// one.
    /// </summary>
    public bool delayed = false;
    /// <summary>
    /// Pitch for the next winner sound; it rises by 0.5 per play and goes back to 1 in
    /// resetPocketCards.
    /// </summary>
    public float winnerPitch = 1.0f;
    public UnityEngine.TextMesh bankBalanceText;
    public UnityEngine.GameObject buttonBackdrop1;
    public UnityEngine.GameObject buttonBackdrop2;
    public UnityEngine.GameObject buttonBackdrop3;
    public UnityEngine.GameObject buttonBackdrop4;
    public UnityEngine.TextMesh raiseAmount;
    public UnityEngine.GameObject raiseSlider;
    public UnityEngine.GameObject raiseInfo;
    public UnityEngine.GameObject raiseTrack;
    public bool cheatMode;
    public UnityEngine.TextMesh theNameLabel;
    /// <summary>
    /// Stops blind from posting twice in a hand, which matters because xGUI calls blind on every
    /// frame while myOptions is "A".
    /// </summary>
    public bool placedBlindBet;
    public bool didCheck;
    public RandomSimon simon;
    public UnityEngine.TextMesh handScore;
    public UnityEngine.GameObject actionOptionsA;
    public UnityEngine.GameObject actionOptionsB;
    public UnityEngine.GameObject actionOptionsC;
    public UnityEngine.GameObject actionOptionsD;
    public UnityEngine.GameObject actionOptionsE;
    /// <summary>
    /// Saves the human's bank on quit, clamped at zero, under the same "Bank" key that Start reads.
    /// </summary>
    public virtual void  OnApplicationQuit() {
        if (!isABot)
        {
            if (myBalance < 0)
                myBalance = 0;
            UnityEngine.PlayerPrefs.SetInt("Bank", myBalance);
        }
    }
    public virtual void  Start()
    {
        UnityEngine.GameObject deck = UnityEngine.GameObject.Find(" Deck");
        cardScoreThing = (NewCardScoring)deck.GetComponent("NewCardScoring");
        // An unassigned pocketCard1 marks first-time setup; a seat that already has it assigned
        // skips this whole block.
        if (!pocketCard1)
        {
            int bestBankOfTable;
            if (isABot)
            {
                bestBankOfTable = UnityEngine.PlayerPrefs.GetInt("tableBanks", 0);
                if (bestBankOfTable != 0)
                {
                    // Bots start near the best saved table bank: with 10000 saved, the balance
                    // lands between 10000 and 11000 after truncation.
                    myBalance = (int) (bestBankOfTable + UnityEngine.Random.Range(0f, bestBankOfTable * 0.1f));
                    visibleBalance = myBalance;
                }
            }
            string playerName;
            UnityEngine.GameObject thePot;
            if (!isABot)
            {
                // The default " " has length 1, so with no saved name the label becomes a single
                // space; only an empty saved string keeps the existing myName.
                playerName = UnityEngine.PlayerPrefs.GetString("PlayerName", " ");
                if (playerName.Length > 0)
                {
                    myName = playerName;
                    if (theNameLabel)
                        theNameLabel.text = playerName;
                }
                dink = (UnityEngine.AudioSource) UnityEngine.GameObject.Find("Point").GetComponent("AudioSource");
                foldTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Fold");
                blindTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Blind");
                callTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Call");
                checkTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Check");
                openTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Open");
                showTexture = (UnityEngine.Texture) UnityEngine.Resources.Load("Show");
                checkSound = (UnityEngine.AudioSource) UnityEngine.GameObject.Find("KnockKnock").GetComponent("AudioSource");
                goAllinButton = (UnityEngine.Texture) UnityEngine.Resources.Load("AllIn");
                raisex2Button = (UnityEngine.Texture) UnityEngine.Resources.Load("Raisex2Button");
                raise1000Button = (UnityEngine.Texture) UnityEngine.Resources.Load("Raise1000Button");
                raise10000Button = (UnityEngine.Texture) UnityEngine.Resources.Load("Raise10000Button");
                raise100000Button = (UnityEngine.Texture) UnityEngine.Resources.Load("Raise100000Button");
                justRaiseButton = (UnityEngine.Texture) UnityEngine.Resources.Load("JustRaise");
                raise100Button = (UnityEngine.Texture) UnityEngine.Resources.Load("Raise100Button");
                raise25Button = (UnityEngine.Texture) UnityEngine.Resources.Load("Raise25Button");
                raise5Button = (UnityEngine.Texture) UnityEngine.Resources.Load("Raise5Button");
                baseBetAmount = UnityEngine.PlayerPrefs.GetInt("smallBet", 500);
                thePot = UnityEngine.GameObject.Find("ThePot");
                // Direction from the pot to this seat, scaled to unit length; on an up-and-down
                // table it is replaced by fixed values, with z = 160 for seats on the positive z
                // side and -56 otherwise.
                offset = UnityEngine.Vector3.Normalize(transform.position - thePot.transform.position);
                if (isUpAndDownTable)
                {
                    offset.x = 75;
                    offset.y = 0;
                    if (!(offset.z <= 0))
                        offset.z = 160;
                    else
                        offset.z = -56;
                }
                // The human's balance comes from the saved bank, or 500 when nothing is saved.
                myBalance = UnityEngine.PlayerPrefs.GetInt("Bank", 500);
                visibleBalance = myBalance;
                // The seat position is kept, the avatar is parked at (100,0,0), and the saved
                // position is restored right after addMeNow below.
                sitHereLocation = transform.position;
                transform.position = new UnityEngine.Vector3(100, 0, 0);
            }
            pocketCard1 = (PlayingCard) transform.Find("PocketCard1").gameObject.GetComponent("PlayingCard");
            pocketCard2 = (PlayingCard) transform.Find("PocketCard2").gameObject.GetComponent("PlayingCard");
            // Both cards get "91", the same value resetPocketCards sets between hands, until
            // flipThemCardsOver or show set their real values.
            pocketCard1.setValueOfPlayingCard("91");
            pocketCard2.setValueOfPlayingCard("91");
            potStack = (ChipStack) transform.Find("PotStack").gameObject.GetComponent("ChipStack");
            myCardAttractor = (CardAttractor) transform.Find("CardAttractor").gameObject.GetComponent("CardAttractor");
        }
        if (!table)
        {
            // If table is still unset, it falls back to the Server component on the object named
            // "Brain"; the later table calls need one of the two.
            UnityEngine.GameObject myGameShowServer = UnityEngine.GameObject.Find("Brain");
            if (myGameShowServer)
                table = (Server) myGameShowServer.GetComponent("Server");
        }
        // This only schedules the join, so the board lookups below finish before addMeSoon calls
        // table.addMe.
        addMeNow();
        if (!isABot)
            transform.position = sitHereLocation;
        if (!nameBoard)
        {
            nameBoard = (UnityEngine.TextMesh) transform.Find("PlayerInfo/PlayerName").GetComponent("TextMesh");
        }
        if (!balanceBoard)
        {
            balanceBoard = (UnityEngine.TextMesh) transform.Find("PlayerInfo/PlayerBank").GetComponent("TextMesh");
        }
        if (!isABot)
        {
            if (!bankBalanceText)
            {
                UnityEngine.GameObject bankBalanceMesh = UnityEngine.GameObject.Find("BankBalance");
                if (bankBalanceMesh)
                    bankBalanceText = (UnityEngine.TextMesh) bankBalanceMesh.GetComponent("TextMesh");
            }
        }
        if (!betBoard)
        {
            betBoard = (UnityEngine.TextMesh) transform.Find("PlayerInfo/PlayerBalance").GetComponent("TextMesh");
        }
        // First refresh of the name, balance and bet boards; then all action buttons start hidden.
        updateInfo(12);
        hideAllButtons();
    }
    /// <summary>
    /// Handler for the all-in button: it pushes the slider to its maximum, calls
    /// table.ActionWillBeBlindCheck, then raises to a total of myBalance, which raise clamps to
    /// what the seat holds.
    /// </summary>
    public virtual void  goAllIn()
    {
        SliderThing track = (SliderThing) raiseTrack.GetComponent("SliderThing");
        track.maxOut();
        table.ActionWillBeBlindCheck();
        raise(myBalance);
        hideAllButtons();
    }
    public virtual void  finishGoingAllIn()
    {
    }
    /// <summary>
    /// Staggers joins by requested seat: seat 3 waits 1.5 seconds, and seat 0 has no delay.
    /// </summary>
    public virtual void  addMeNow()
    {
        Invoke("addMeSoon", myRequestedSeat * 0.5f);
    }
    public virtual void  Update()
    {
        // The human's buttons are refreshed from myOptions on every frame.
        if (!isABot)
            xGUI();
        // Escape reveals the player's own cards, once dealt, locally without telling the table.
        if (!isABot && myCards.Length > 1 && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            show(false);
            shownCards = false;
        }
    }
    /// <summary>
    /// Returns both cards to their resting place at once, then registers with the table, which
    /// returns the seat number.
    /// </summary>
    public virtual void  addMeSoon()
    {
        pocketCard1.moveBackNow();
        pocketCard2.moveBackNow();
        mySeat = table.addMe(gameObject.GetComponent<SeatAvatar>());
    }
    /// <summary>
    /// Coroutine that requests a profile picture over WWW, waits for the download, then puts the
    /// image on pictureBoard's material.
    /// </summary>
    public virtual System.Collections.IEnumerator getTheTextures()
    {
        string facebookUsername = "SampleUser";
        UnityEngine.WWW url = new UnityEngine.WWW("https://graph.facebook.com/" + facebookUsername + "/picture?type=large");
        yield return url;
        pictureBoard.renderer.material.mainTexture = url.texture;
    }
    public virtual string firstPocketCard()
    {
        return pocketCard1.cardValue;
    }
    public virtual string secondPocketCard()
    {
        return pocketCard2.cardValue;
    }
    public virtual void  enableactivate()
    {
        myStatus = 1;
    }
    /// <summary>
    /// Prepares the seat for a new hand: it clears the per-hand flags and the bet, rolls willBluff
    /// again, sets both cards back to "91" and moves them back.
    /// </summary>
    public virtual void  resetPocketCards()
    {
        winnerPitch = 1.0f;
        placedBlindBet = false;
        didRaise = false;
        willBluff = UnityEngine.Random.Range(1, 200);
        pocketCard1.transform.rotation = UnityEngine.Quaternion.identity;
        pocketCard2.transform.rotation = UnityEngine.Quaternion.identity;
        pocketCard1.setValueOfPlayingCard("91");
        pocketCard2.setValueOfPlayingCard("91");
        pocketCard1.moveBack();
        pocketCard2.moveBack();
        shownCards = false;
        myBet = 0;
        updateInfo(13);
        // A seat at -1 stays out. Any other seat is out if it has fewer than 5 chips, else it is
        // active again, so a folded seat (0) rejoins here.
        if (myStatus != -1)
            if (myBalance < 5)
                myStatus = -1;
            else
                myStatus = 1;
        delayed = false;
    }
    /// <summary>
    /// Stores the dealt two-character hand and, for an active seat, slides the cards in, the second
    /// one 1.5 seconds after the first.
    /// </summary>
    public virtual void  setPocketCards(string newCards, float delay)
    {
        myCards = newCards;
        if (myStatus == 1)
        {
            pocketCard1.moveForwardDelay(delay);
            pocketCard1.setSecond();
            pocketCard2.moveForwardDelay(delay + 1.5f);
            UnityEngine.Quaternion rotation;
            UnityEngine.Vector3 savePosition;
            UnityEngine.Vector3 savePositionForZ;
            // The human's cards are squared up and set to a fixed height and z, then turned face
            // up 2.5 seconds after the given delay; bots' cards are not turned here.
            if (!isABot)
            {
                rotation = pocketCard1.transform.rotation;
                rotation.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
                pocketCard1.transform.rotation = rotation;
                rotation = pocketCard2.transform.rotation;
                rotation.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
                pocketCard2.transform.rotation = rotation;
            }
            if (!isABot)
            {
                savePosition = pocketCard1.transform.position;
                savePosition.y = 3.75158f;
                pocketCard1.transform.position = savePosition;
                savePositionForZ = pocketCard1.transform.position;
                savePositionForZ.z = 1;
                pocketCard1.transform.position = savePositionForZ;
                Invoke("flipThemCardsOver", delay + 2.5f);
            }
        }
    }
    /// <summary>
    /// Shows the human player's hand name with the board dealt so far: no board cards before round
    /// 4 (the flop), three from 4, four from 6 (the turn) and five from 8 (the river). From round 9
    /// the hand is over and the name stays. Dashes pad the board to five places. The hand name is
    /// the third "|" field of the score.
    /// </summary>
    public virtual void  updatePersonalScore()
    {
        string cardscoreVAL;
        string[] cardscoreARRAY;
        string mydeck;
        if (isABot)
            return;
        cardscoreVAL = null;
        cardscoreARRAY = null;
        // Board cards are read from the start of table.theDeck(), so each Substring length (3, 4
        // or 5) needs that many characters there.
        mydeck = table.theDeck();
        if (table.theRound == 0)
            handScore.text = string.Empty;
        else if (table.theRound <= 8)
        {
            if (table.theRound <= 3)
            {
                // Before the flop only the two pocket cards count, padded with five dashes to the
                // seven characters that cardscore gets in later rounds.
                cardscoreVAL = cardScoreThing.cardscore(myCards + "-----");
                cardscoreARRAY = cardscoreVAL.Split(new char[] {'|'});
            }
            else
                if (table.theRound <= 5)
            {
                cardscoreVAL = cardScoreThing.cardscore(myCards + mydeck.Substring(0, 3) + "--");
                cardscoreARRAY = cardscoreVAL.Split(new char[] {'|'});
            }
            else
                if (table.theRound <= 7)
            {
                cardscoreVAL = cardScoreThing.cardscore(myCards + mydeck.Substring(0, 4) + "-");
                cardscoreARRAY = cardscoreVAL.Split(new char[] {'|'});
            }
            else
                if (table.theRound <= 8)
            {
                cardscoreVAL = cardScoreThing.cardscore(myCards + mydeck.Substring(0, 5));
                cardscoreARRAY = cardscoreVAL.Split(new char[] {'|'});
            }
            handScore.text = cardscoreARRAY[2];
        }
    }
    /// <summary>
    /// Shows the real card faces from myCards, then updates the hand name two seconds later.
    /// </summary>
    public virtual void  flipThemCardsOver()
    {
        pocketCard1.setValueOfPlayingCardToChar(myCards.Substring(0, 1));
        pocketCard2.setValueOfPlayingCardToChar(myCards.Substring(1, 1));
        Invoke("updatePersonalScore", 2);
    }
    /// <summary>
    /// Adds thousands commas to a digit string by walking it from the right and prepending a comma
    /// after each three digits: "1234567" gives "1,234,567", "999" stays "999" and "" returns "".
    /// </summary>
    public virtual string dollars(string input)
    {
        string tempString;
        int commaTimer;
        int x;
        tempString = string.Empty;
        commaTimer = 0;
        for (x = 0; x < input.Length; x++)
        {
            if (commaTimer == 3)
            {
                commaTimer = 0;
                tempString = "," + tempString;
            }
            commaTimer++;
            tempString = input[input.Length - 1 - x] + tempString;
        }
        return tempString;
    }
    /// <summary>
    /// Writes the name, the balance and a status line on the bet board, for seated bots only; the
    /// human's bet board is not touched here.
    /// </summary>
    public virtual void  superUpdateInfo(string betText)
    {
        if (mySeat > -1 && isABot)
            betBoard.text = myName + ":  $" + dollars(myBalance.ToString()) + "\n" + betText;
    }
    /// <summary>
    /// Refreshes the name and balance boards, the human's bank text (from visibleBalance, so a
    /// running animation is not overtaken) and the pot stack, which shows myBet.
    /// </summary>
    public virtual void  updateInfo(int what)
    {
        nameBoard.text = myName;
        balanceBoard.text = "$" + dollars(myBalance.ToString());
        if (!isABot)
        {
            if (bankBalanceText)
                bankBalanceText.text = "$" + dollars(visibleBalance.ToString());
            // The human's bank is clamped at zero and saved on every refresh, not only on quit.
            if (myBalance < 0)
                myBalance = 0;
            UnityEngine.PlayerPrefs.SetInt("Bank", myBalance);
        }
        if (myBet != 0)
            superUpdateInfo("$" + dollars(myBet.ToString()));
        else
            superUpdateInfo(string.Empty);
        potStack.setAmount(myBet);
    }
    public virtual void  setBetBoard(string newString)
    {
        if (isABot)
            betBoard.text = newString;
    }
    public virtual void  setSeat(int newSeat)
    {
        mySeat = newSeat;
    }
    public virtual int seat()
    {
        return mySeat;
    }
    public virtual int status()
    {
        return myStatus;
    }
    public virtual string xUsername()
    {
        return myName;
    }
    public virtual void  unSeatMe(int seat)
    {
    }
    public virtual int requestedSeat()
    {
        return myRequestedSeat;
    }
    /// <summary>
    /// Meant to run after the last dink: it plays the sound once more, restores the colour saved in
    /// addMoneyToBalance and shows the real balance, which covers any remainder the steps did not
    /// reach.
    /// </summary>
    public virtual void  resetDinkColor()
    {
        if (!isABot)
        {
            dink.Play();
            if (bankBalanceText)
            {
                bankBalanceText.gameObject.renderer.material.color = originalColor;
                bankBalanceText.text = "$" + dollars(myBalance.ToString());
            }
        }
    }
    /// <summary>
    /// One animation step: it adds dinkAmount to visibleBalance and tints the bank text a random
    /// light colour, with each channel between 0.4 and 0.99.
    /// </summary>
    public virtual void  dinkIt()
    {
        if (!isABot)
        {
            UnityEngine.Color tempColor;
            dink.Play();
            visibleBalance += dinkAmount;
            tempColor = new UnityEngine.Color(UnityEngine.Random.Range(0.4f, 0.99f), UnityEngine.Random.Range(0.4f, 0.99f), UnityEngine.Random.Range(0.4f, 0.99f), 1.0f);
            if (bankBalanceText)
            {
                bankBalanceText.gameObject.renderer.material.color = tempColor;
                bankBalanceText.text = "$" + dollars(visibleBalance.ToString());
            }
        }
    }
    /// <summary>
    /// Buys one stored cheat for 10000 chips; it needs strictly more than 10000, so a balance of
    /// exactly 10000 cannot buy.
    /// </summary>
    public virtual void  addOneCheat()
    {
        int cheats0;
        if (myBalance > 10000)
        {
            cheats0 = UnityEngine.PlayerPrefs.GetInt("Cheat", 0);
            cheats0++;
            UnityEngine.PlayerPrefs.SetInt("Cheat", cheats0);
            winnerSound();
            myBalance -= 10000;
            visibleBalance = myBalance;
            updateInfo(3);
            superUpdateInfo("Player Bought a Cheat");
        }
    }
    /// <summary>
    /// Adds five stored cheats, reports a Game Center achievement and plays the winner sound.
    /// </summary>
    public virtual void  addCheats(int xamt)
    {
        int cheats0;
        cheats0 = UnityEngine.PlayerPrefs.GetInt("Cheat", 0);
        cheats0 = cheats0 + 5;
        UnityEngine.PlayerPrefs.SetInt("Cheat", cheats0);
        GameCenterBinding.reportAchievement("pp.cheat", 100f);
        winnerSound();
    }
    /// <summary>
    /// Store purchase: it reports an achievement for each of the two exact pack sizes, then
    /// animates and credits the amount as addMoneyToBalance does, but with no colour reset, winner
    /// effect or score report.
    /// </summary>
    public virtual void  addMoneyFromStore(int xamt)
    {
        if (xamt == 50000)
            GameCenterBinding.reportAchievement("pp.bigspender", 100f);
        if (xamt == 200000)
            GameCenterBinding.reportAchievement("pp.highroller", 100f);
        this.myCardAttractor.Attract();
        int dinkCounter = 0;
        // The step size grows with the amount so the number of steps stays small: 25000 uses steps
        // of 1000, giving 25 dinks.
        if (xamt > 10000000)
            dinkAmount = 1000000;
        else
            if (xamt > 1000000)
            dinkAmount = 100000;
        else
            if (xamt > 100000)
            dinkAmount = 10000;
        else
            if (xamt > 10000)
            dinkAmount = 1000;
        else
            if (xamt > 1000)
            dinkAmount = 100;
        else
            dinkAmount = 10;
        dinkCounter = 0;
        for (; dinkCounter < xamt / dinkAmount; dinkCounter++)
            Invoke("dinkIt", 1 + dinkCounter * 0.1f);
        myBalance += xamt;
        if (!isABot)
        {
            if (myBalance < 0)
                myBalance = 0;
            UnityEngine.PlayerPrefs.SetInt("Bank", myBalance);
        }
        updateInfo(1);
        winnerSound();
    }
    /// <summary>
    /// Credits a win. For 25000, dinkAmount is 1000, so dinkIt runs 25 times at 1.0, 1.1, … 3.4
    /// seconds and resetDinkColor at 1 + 26 × 0.1 = 3.6 seconds; an amount below the step, such as
    /// 5 with step 10, gets no dinks.
    /// </summary>
    public virtual void  addMoneyToBalance(int xamt)
    {
        this.myCardAttractor.Attract();
        int dinkCounter = 0;
        if (xamt > 10000000)
            dinkAmount = 1000000;
        else
            if (xamt > 1000000)
            dinkAmount = 100000;
        else
            if (xamt > 100000)
            dinkAmount = 10000;
        else
            if (xamt > 10000)
            dinkAmount = 1000;
        else
            if (xamt > 1000)
            dinkAmount = 100;
        else
            dinkAmount = 10;
        // The current colour is saved before the dinks recolour the text, so resetDinkColor can
        // put it back.
        if (bankBalanceText)
            originalColor = bankBalanceText.gameObject.renderer.material.color;
        dinkCounter = 0;
        for (; dinkCounter < xamt / dinkAmount; dinkCounter++)
            Invoke("dinkIt", 1 + dinkCounter * 0.1f);
        Invoke("resetDinkColor", 1 + (dinkCounter + 1) * 0.1f);
        // The real balance changes at once; only visibleBalance catches up over time.
        myBalance += xamt;
        if (!isABot)
        {
            if (myBalance < 0)
                myBalance = 0;
            UnityEngine.PlayerPrefs.SetInt("Bank", myBalance);
        }
        updateInfo(1);
        superUpdateInfo("WIN! $" + dollars(xamt + string.Empty));
        // Spawns the winner effect at the seat, reports an achievement and posts the new balance
        // as the Game Center score.
        UnityEngine.Object.Instantiate(winnerCircle, transform.position, transform.rotation);
        GameCenterBinding.reportAchievement("com.alvatra.pluspoker.neophyte", 100f);
        GameCenterBinding.reportScore(myBalance, "com.alvatra.pluspoker");
        winnerSound();
    }
    /// <summary>
    /// Plays the "Winner" audio if that object exists, each play 0.5 higher in pitch, so the third
    /// win in a hand plays at 2.0.
    /// </summary>
    public virtual void  winnerSound()
    {
        UnityEngine.GameObject winner;
        UnityEngine.AudioSource winnerAudio;
        winner = UnityEngine.GameObject.Find("Winner");
        if (winner)
        {
            winnerAudio = (UnityEngine.AudioSource)winner.GetComponent("AudioSource");
            if (winnerAudio)
            {
                winnerAudio.pitch = winnerPitch;
                winnerAudio.Play();
                winnerAudio.pitch = winnerPitch;
                winnerPitch += 0.5f;
            }
        }
    }
    public virtual int balance()
    {
        return myBalance;
    }
    public virtual void  seatMe(string username, string balance, int playerseat, int other, int other2)
    {
    }
    public virtual void  morphIt(string it)
    {
    }
    /// <summary>
    /// Bot's move when it may open: it scores the pocket cards plus the board for rounds 4, 6 and
    /// 8, then chooses by the value of the score's first character.
    /// </summary>
    public virtual void  ArtificialIntelligenceOpen(float xcurrentBet)
    {
        currentBet = (int)xcurrentBet;
        string tempdeck = table.theDeck();
        string cardscoreVAL = cardScoreThing.cardscore(myCards + "-----");
        if (table.theRound == 4)
        {
            cardscoreVAL = cardScoreThing.cardscore(myCards + tempdeck.Substring(0, 3) + "--");
        }
        if (table.theRound == 6)
        {
            cardscoreVAL = cardScoreThing.cardscore(myCards + tempdeck.Substring(0, 4) + "-");
        }
        if (table.theRound == 8)
        {
            cardscoreVAL = cardScoreThing.cardscore(myCards + tempdeck.Substring(0, 5));
        }
        // Convert.ToInt32 on a char gives its character code, so later letters compare higher.
        int cardScoreInt = System.Convert.ToInt32(cardscoreVAL.Substring(0, 1)[0]);
        // Below a stake of 10000 a bot always opens with the current bet. Only higher stakes use
        // the thresholds: under 107 it folds, under 109 it checks, under 111 it opens, and
        // otherwise it raises.
        if (baseBetAmount < 10000)
        {
            open((int)xcurrentBet);
        }
        else
            if (cardScoreInt < 107)
        {
            fold();
        }
        else
            if (cardScoreInt < 109)
        {
            check();
        }
        else
            if (cardScoreInt < 111)
        {
            open((int)xcurrentBet);
        }
        else
        {
            botRaise(cardScoreInt);
        }
    }
    /// <summary>
    /// Bot's response to option "C": a bluff path, then checks on the pocket cards, then checks on
    /// the board, with a call as the default.
    /// </summary>
    public virtual void  ArtificialIntelligenceMakeADecision()
    {
        string tempdeck;
        string cardscoreVAL;
        int cardScoreInt;
        int myAllIns;
        // Bluff path: with willBluff under 11 before round 6, an unraised bot raises as if its
        // score were 140 when Range(0,5) returns 4 (one in five); otherwise it calls.
        if ((willBluff < 11) && (table.theRound < 6))
            if (!didRaise)
                if (UnityEngine.Random.Range(0, 5) > 3)
                {
                    didRaise = true;
                    botRaise(140);
                }
                else
                    call(currentBet);
            else
                call(currentBet);
        else
        {
            // Rounds 0 and 1 skip all scoring and fall through to the call at the end.
            if (table.theRound >= 2)
            {
                // With cheatMode on, the bot's cards are revealed on this client without telling
                // the table.
                if (cheatMode)
                {
                    show(false);
                    shownCards = false;
                }
                cardscoreVAL = cardScoreThing.cardscore(myCards + "-----");
                cardScoreInt = System.Convert.ToInt32(cardscoreVAL.Substring(0, 1)[0]);
                // Pocket-card checks: above stake 5000, weak first letters make simon react, but
                // the bot folds only above 10000; a pocket score of 120 or more raises at once.
                if (baseBetAmount > 5000)
                {
                    if (cardscoreVAL.Substring(0, 1) == "a")
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    if (cardscoreVAL.Substring(0, 1) == "b")
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    if (cardscoreVAL.Substring(0, 1) == "c")
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    if (cardScoreInt < 107 && !placedBlindBet)
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    if (cardScoreInt >= 120)
                    {
                        botRaise(cardScoreInt);
                        return;
                    }
                }
                // When any player is all in, a pocket score of 110 or less folds at any stake.
                myAllIns = table.allInCount;
                if (myAllIns > 0 && cardScoreInt <= 110)
                {
                    if (simon)
                        simon.lose();
                    fold();
                    return;
                }
                // From here the score is computed again with the board dealt so far; only rounds
                // 4, 6 and 8 have a branch, and other rounds call.
                tempdeck = table.theDeck();
                if (table.theRound == 4)
                {
                    cardscoreVAL = cardScoreThing.cardscore(myCards + tempdeck.Substring(0, 3) + "--");
                    cardScoreInt = System.Convert.ToInt32(cardscoreVAL.Substring(0, 1)[0]);
                    if (cardscoreVAL.Substring(0, 1) == "d")
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    else
                        if (cardscoreVAL.Substring(0, 1) == "e")
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    if (cardScoreInt <= 101)
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    if (cardScoreInt >= 112)
                    {
                        if (simon)
                            simon.action();
                        botRaise(cardScoreInt);
                        return;
                    }
                    // Range(0,10) is above 8 only for 9, giving a one-in-ten raise on the flop.
                    if (UnityEngine.Random.Range(0, 10) > 8)
                    {
                        if (simon)
                            simon.action();
                        botRaise(cardScoreInt);
                        return;
                    }
                }
                else
                    if (table.theRound == 6)
                {
                    cardscoreVAL = cardScoreThing.cardscore(myCards + tempdeck.Substring(0, 4) + "-");
                    cardScoreInt = System.Convert.ToInt32(cardscoreVAL.Substring(0, 1)[0]);
                    if (cardScoreInt < 110)
                    {
                        if (simon)
                            simon.lose();
                        if (baseBetAmount > 10000)
                        {
                            fold();
                            return;
                        }
                    }
                    if (cardScoreInt >= 112)
                    {
                        if (simon)
                            simon.action();
                        botRaise(cardScoreInt);
                        return;
                    }
                    // Range(0,10) is above 6 for 7, 8 or 9, giving a three-in-ten raise on the
                    // turn.
                    if (UnityEngine.Random.Range(0, 10) > 6)
                    {
                        if (simon)
                            simon.action();
                        botRaise(cardScoreInt);
                        return;
                    }
                }
                else
                    if (table.theRound == 8)
                {
                    cardscoreVAL = cardScoreThing.cardscore(myCards + tempdeck.Substring(0, 5));
                    cardScoreInt = System.Convert.ToInt32(cardscoreVAL.Substring(0, 1)[0]);
                    // Logs the river score to the Unity console.
                    UnityEngine.MonoBehaviour.print("Score for player " + myName + " is " + cardScoreInt + " at " + UnityEngine.Time.time);
                    // On the river a strong hand raises once per hand (tracked by didRaise) and
                    // only calls after that.
                    if (cardScoreInt >= 112)
                    {
                        if (!didRaise)
                        {
                            if (simon)
                                simon.action();
                            botRaise(cardScoreInt);
                            didRaise = true;
                            return;
                        }
                        else
                        {
                            if (simon)
                                simon.action();
                            call(currentBet);
                            return;
                        }
                    }
                }
            }
            // Any path that did not fold, raise or return ends in a call of currentBet.
            if (simon)
                simon.action();
            call(currentBet);
        }
    }
    /// <summary>
    /// Raise size: a score under 114 doubles, 114 triples and above 114 quadruples (currentBet +
    /// stake), with the stake doubled from round 6. For example, currentBet 1000, stake 500 and
    /// score 112 give 3000 in round 4 and 4000 in round 6.
    /// </summary>
    public virtual void  botRaise(int score)
    {
        int raiseTimes;
        raiseTimes = 1;
        if (score < 114)
        {
            raiseTimes = 2;
        }
        if (score == 114)
        {
            raiseTimes = 3;
        }
        if (score > 114)
        {
            raiseTimes = 4;
        }
        if (table.theRound >= 6)
        {
            raise(raiseTimes * (currentBet + 2 * baseBetAmount));
        }
        else
        {
            raise(raiseTimes * (currentBet + baseBetAmount));
        }
    }
    /// <summary>
    /// Called by the table each turn with an option code and the bet to match. Bots act on the code
    /// at once; for the human the code is stored and xGUI shows the matching buttons.
    /// </summary>
    public virtual void  yourTurn(string whatCanIDo, int newBetAmount)
    {
        UnityEngine.MonoBehaviour.print("hey, it's my turn! and:" + whatCanIDo);
        currentBet = newBetAmount;
        if (isABot)
        {
            if (whatCanIDo == "A")
            {
                if (simon)
                    simon.action();
                blind(currentBet);
            }
            else
                if (whatCanIDo == "B")
            {
                if (simon)
                    simon.action();
                ArtificialIntelligenceOpen(currentBet);
            }
            else
                if (whatCanIDo == "C")
                ArtificialIntelligenceMakeADecision();
            else
                if (whatCanIDo == "E")
            {
                if (simon)
                    simon.action();
                AIBlind(newBetAmount);
            }
            else
                if (whatCanIDo == "D")
            {
                if (simon)
                    simon.smug();
                show(true);
            }
        }
        else
            myOptions = whatCanIDo;
    }
    /// <summary>
    /// Only refreshes the displays; no chips move here.
    /// </summary>
    public virtual void  giveMoneyToPot()
    {
        updateInfo(2);
    }
    public virtual int betAmount()
    {
        return myBet;
    }
    public virtual bool  hasShownCards()
    {
        return shownCards;
    }
    /// <summary>
    /// Posts a blind once per hand, with no cap at the balance; seat 2 posting 500 with 9500 left
    /// reports "A2|500|9500".
    /// </summary>
    public virtual void  blind(int betAmount)
    {
        if (!placedBlindBet)
        {
            placedBlindBet = true;
            myBet = betAmount;
            myBalance = myBalance - myBet;
            visibleBalance = myBalance;
            string action;
            action = "A" + mySeat + "|" + myBet + "|" + myBalance;
            updateInfo(3);
            superUpdateInfo("Blind: $" + dollars(myBet + string.Empty));
            table.takeAction(action);
        }
    }
    /// <summary>
    /// Bot's response to option "E": above stake 10000 it folds on the listed first letters;
    /// otherwise a score of 110 or more raises. When nothing more is owed it checks and clears
    /// myOptions.
    /// </summary>
    public virtual void  AIBlind(int betAmount)
    {
        table.ActionWillBeBlindCheck();
        string cardscoreVAL = cardScoreThing.cardscore(myCards + "-----");
        int cardScoreInt = System.Convert.ToInt32(cardscoreVAL.Substring(0, 1)[0]);
        if (betAmount > myBet)
        {
            if (cardscoreVAL.Substring(0, 1) == "a")
            {
                if (baseBetAmount > 10000)
                {
                    fold();
                    return;
                }
            }
            else
                if (cardscoreVAL.Substring(0, 1) == "b")
            {
                if (baseBetAmount > 10000)
                {
                    fold();
                    return;
                }
            }
            else
                if (cardscoreVAL.Substring(0, 1) == "c")
            {
                if (baseBetAmount > 10000)
                {
                    fold();
                    return;
                }
            }
            else
                if (cardscoreVAL.Substring(0, 1) == "d")
            {
                if (baseBetAmount > 10000)
                {
                    fold();
                    return;
                }
            }
            else
                if (cardscoreVAL.Substring(0, 1) == "e")
            {
                if (baseBetAmount > 10000)
                {
                    fold();
                    return;
                }
            }
            else
                if (cardscoreVAL.Substring(0, 1) == "f")
            {
                if (baseBetAmount > 10000)
                {
                    fold();
                    return;
                }
            }
            // Below the raise threshold, the bot folds when the bet exceeds half its total stack,
            // else it calls: with myBet 500 and balance 9500 the limit is 5000, so a bet of 6000
            // folds and 4000 calls.
            if (cardScoreInt >= 120)
                botRaise(cardScoreInt);
            else
                if (cardScoreInt >= 110)
                botRaise(cardScoreInt);
            else
                if (betAmount > (myBet + myBalance) / 2)
                fold();
            else
                call(betAmount);
        }
        else
        {
            check();
            myOptions = "Z";
        }
        updateInfo(4);
    }
    /// <summary>
    /// Called between betting rounds: it clears the check flag, any pending delay and this round's
    /// bet.
    /// </summary>
    public virtual void  resetForNewRound()
    {
        didCheck = false;
        delayed = false;
        myBet = 0;
        superUpdateInfo(string.Empty);
    }
    /// <summary>
    /// Schedules resetName one second later.
    /// </summary>
    public virtual void  launchReset()
    {
        Invoke("resetName", 1.0f);
    }
    /// <summary>
    /// Puts the bet board back to the plain name and balance, as at the start of a round.
    /// </summary>
    public virtual void  resetName()
    {
        superUpdateInfo(string.Empty);
    }
    public virtual void  open(int betAmount)
    {
        // The opening bet is capped at the balance; the whole amount comes from myBalance and
        // replaces myBet.
        myBet = UnityEngine.Mathf.Min(betAmount, myBalance);
        myBalance = myBalance - myBet;
        visibleBalance = myBalance;
        string action;
        action = "B" + mySeat + "|" + myBet + "|" + myBalance;
        updateInfo(5);
        superUpdateInfo("Open: $" + dollars(myBet + string.Empty));
        table.takeAction(action);
    }
    public virtual void  dealerMessage(string message)
    {
        if (!isABot)
            hitList = hitList + "\nDealer: " + message;
    }
    public virtual void  chatMessage(string message)
    {
        if (!isABot)
            hitList = hitList + "\n" + message;
    }
    /// <summary>
    /// The cheat button appears only when at least one stored cheat exists.
    /// </summary>
    public virtual void  showCheat()
    {
        int cheatCount;
        cheatCount = UnityEngine.PlayerPrefs.GetInt("Cheat", 0);
        if (cheatCount > 0)
            cheatObject.SetActiveRecursively(true);
    }
    public virtual void  showActionOptionsA()
    {
        showCheat();
        actionOptionsA.SetActiveRecursively(true);
    }
    public virtual void  showActionOptionsB()
    {
        // Options B, C and E stay hidden while the raise panel is open, so the per-frame calls
        // from xGUI do not cover the slider.
        if (!raiseInfo.active)
        {
            showCheat();
            actionOptionsB.SetActiveRecursively(true);
        }
    }
    public virtual void  showActionOptionsC()
    {
        if (!raiseInfo.active)
        {
            showCheat();
            actionOptionsC.SetActiveRecursively(true);
        }
    }
    public virtual void  showActionOptionsD()
    {
        showCheat();
        actionOptionsD.SetActiveRecursively(true);
    }
    public virtual void  showActionOptionsE()
    {
        if (!raiseInfo.active)
        {
            showCheat();
            actionOptionsE.SetActiveRecursively(true);
        }
    }
    /// <summary>
    /// Ends the human's turn: it hides the buttons and sets the option code to "Z" so xGUI stops
    /// showing them.
    /// </summary>
    public virtual void  hideAndEnd()
    {
        hideAllButtons();
        myOptions = "Z";
    }
    /// <summary>
    /// Runs every frame for the human: "A" posts the blind at once (guarded by placedBlindBet), the
    /// other codes reveal their button set, and "Z" does nothing.
    /// </summary>
    public virtual void  xGUI()
    {
        int pixelH;
        int boxTop;
        UnityEngine.Vector3 screenPosition;
        UnityEngine.Vector3 amtBoxPosition;
        if (!isABot)
        {
            pixelH = UnityEngine.Screen.height;
            boxTop = UnityEngine.Screen.width / 2;
            screenPosition = UnityEngine.Camera.main.WorldToScreenPoint(transform.position);
            amtBoxPosition = new UnityEngine.Vector3();
            amtBoxPosition.x = UnityEngine.Screen.width / 2 + 130;
            amtBoxPosition.y = UnityEngine.Screen.height - 93 + 36;
            if (myOptions == "A")
            {
                blind(currentBet);
            }
            else
                if (myOptions == "B")
            {
                showActionOptionsB();
            }
            else
                if (myOptions == "C")
            {
                showActionOptionsC();
            }
            else
                if (myOptions == "D")
            {
                showActionOptionsD();
            }
            else
                if (myOptions == "E")
            {
                showActionOptionsE();
            }
        }
    }
    /// <summary>
    /// Submits the slider amount: the text after its first character is parsed, then the seat opens
    /// under option "B" and raises otherwise.
    /// </summary>
    public virtual void  playerBet()
    {
        string newBetText = raiseAmount.text.Substring(1);
        int newBet = UnityScript.Lang.UnityBuiltins.parseInt(newBetText);
        if (myOptions == "B")
        {
            open(newBet);
        }
        else
        {
            raise(newBet);
        }
    }
    public virtual void  hideActionButtons()
    {
        if (!isABot)
        {
            actionOptionsB.SetActiveRecursively(false);
            actionOptionsC.SetActiveRecursively(false);
            actionOptionsD.SetActiveRecursively(false);
            actionOptionsE.SetActiveRecursively(false);
            cheatObject.SetActiveRecursively(false);
        }
    }
    /// <summary>
    /// Does nothing when raiseInfo is not assigned.
    /// </summary>
    public virtual void  hideAllButtons()
    {
        if (raiseInfo)
        {
            hideActionButtons();
            raiseInfo.SetActiveRecursively(false);
            buttonBackdrop1.SetActiveRecursively(false);
            buttonBackdrop2.SetActiveRecursively(false);
            buttonBackdrop3.SetActiveRecursively(false);
        }
    }
    public virtual void  show1()
    {
        if (!buttonBackdrop1.active)
            buttonBackdrop1.SetActiveRecursively(true);
    }
    public virtual void  show2()
    {
        if (!buttonBackdrop2.active)
            buttonBackdrop2.SetActiveRecursively(true);
    }
    public virtual void  show3()
    {
        if (!buttonBackdrop3.active)
            buttonBackdrop3.SetActiveRecursively(true);
    }
    public virtual void  showCardsNow()
    {
        show(true);
    }
    /// <summary>
    /// Opens the raise panel only if it is closed, resets the slider from currentBet and hides the
    /// option buttons.
    /// </summary>
    public virtual void  showRaise()
    {
        if (!raiseInfo.active)
        {
            raiseInfo.SetActiveRecursively(true);
            SliderThing track = (SliderThing) raiseTrack.GetComponent("SliderThing");
            track.reset(currentBet);
            hideActionButtons();
        }
    }
    /// <summary>
    /// Same as showRaise but for opening, and without the check for an already open panel.
    /// </summary>
    public virtual void  showOpen()
    {
        raiseInfo.SetActiveRecursively(true);
        SliderThing track = (SliderThing) raiseTrack.GetComponent("SliderThing");
        track.resetOpen(currentBet);
        hideActionButtons();
    }
    /// <summary>
    /// Bots check after three seconds, and a second call during the wait is ignored; the human
    /// checks at once.
    /// </summary>
    public virtual void  check()
    {
        if (isABot)
        {
            if (!delayed)
            {
                delayed = true;
                Invoke("delayCheck", 3);
            }
        }
        else
            delayCheck();
    }
    /// <summary>
    /// Reports "C&lt;seat&gt;|&lt;bet&gt;|&lt;balance&gt;" with unchanged amounts and clears
    /// delayed so a later check can be scheduled.
    /// </summary>
    public virtual void  delayCheck()
    {
        string action;
        checkSound.Play();
        action = "C" + mySeat + "|" + myBet + "|" + myBalance;
        updateInfo(6);
        superUpdateInfo("Check");
        didCheck = true;
        delayed = false;
        table.takeAction(action);
    }
    public virtual void  playerCall()
    {
        call(currentBet);
    }
    /// <summary>
    /// totalBetAmount is the total to match, so only the difference is paid, capped at the stack.
    /// For example, myBet 500, balance 1000 and a call of 2000 give a bet of 1500 and a balance of
    /// 0, shown as All In.
    /// </summary>
    public virtual void  call(int totalBetAmount)
    {
        string action;
        int newBetAmount = UnityEngine.Mathf.Min(totalBetAmount, myBalance + myBet);
        myBalance = myBalance - (newBetAmount - myBet);
        visibleBalance = myBalance;
        myBet = newBetAmount;
        action = "J" + mySeat + "|" + myBet + "|" + myBalance;
        updateInfo(7);
        if (myBalance == 0)
            superUpdateInfo("All In: $" + dollars(myBet + string.Empty));
        else
            superUpdateInfo("Call: $" + dollars(myBet + string.Empty));
        table.takeAction(action);
    }
    /// <summary>
    /// betAmount is also a total, kept between myBet and myBet + myBalance; a lower request leaves
    /// the bet as it is and pays nothing.
    /// </summary>
    public virtual void  raise(int betAmount)
    {
        string action;
        if (betAmount > myBalance + myBet)
            betAmount = myBalance + myBet;
        if (betAmount < myBet)
            betAmount = myBet;
        myBalance = myBalance - (betAmount - myBet);
        visibleBalance = myBalance;
        myBet = betAmount;
        action = "E" + mySeat + "|" + myBet + "|" + myBalance;
        updateInfo(8);
        if (myBalance == 0)
            superUpdateInfo("All In: $" + dollars(myBet + string.Empty));
        else
            superUpdateInfo("Raise: $" + dollars(myBet + string.Empty));
        table.takeAction(action);
    }
    /// <summary>
    /// Reports the fold, marks the seat folded (status 0) until resetPocketCards, and pulls the
    /// cards back.
    /// </summary>
    public virtual void  delayFold()
    {
        string action;
        action = "F" + mySeat + "|" + myBet + "|" + myBalance;
        table.takeAction(action);
        updateInfo(9);
        superUpdateInfo("Fold");
        myStatus = 0;
        pocketCard1.transform.rotation = UnityEngine.Quaternion.identity;
        pocketCard2.transform.rotation = UnityEngine.Quaternion.identity;
        pocketCard1.moveBack();
        pocketCard2.moveBack();
    }
    /// <summary>
    /// Reveals this seat's cards on this client only.
    /// </summary>
    public virtual void  cheat()
    {
        show(false);
        shownCards = false;
    }
    /// <summary>
    /// Bots wait 4 seconds in rounds 0 to 2 and 2 seconds later on, with one fold scheduled at a
    /// time; the human folds at once.
    /// </summary>
    public virtual void  fold()
    {
        if (isABot)
        {
            if (!delayed)
            {
                delayed = true;
                if (table.theRound <= 2)
                    Invoke("delayFold", 4);
                else
                    Invoke("delayFold", 2);
            }
        }
        else
            delayFold();
    }
    public virtual string cards()
    {
        return myCards;
    }
    /// <summary>
    /// Turns both cards face up from myCards. With passAlong the table receives
    /// "G&lt;seat&gt;|&lt;cards&gt;"; otherwise only this client sees them.
    /// </summary>
    public virtual void  show(bool passAlong)
    {
        pocketCard1.setValueOfPlayingCardToChar(myCards.Substring(0, 1));
        pocketCard2.setValueOfPlayingCardToChar(myCards.Substring(1, 1));
        shownCards = true;
        string cardString = "G" + mySeat + "|" + myCards;
        updateInfo(10);
        superUpdateInfo("Show");
        if (passAlong)
            table.takeAction(cardString);
    }
    /// <summary>
    /// Reports "H&lt;seat&gt;|0" and labels the seat Fold, without changing myStatus or the
    /// balances.
    /// </summary>
    public virtual void  muck()
    {
        string action;
        action = "H" + mySeat + "|0";
        updateInfo(11);
        superUpdateInfo("Fold");
        table.takeAction(action);
    }
}
