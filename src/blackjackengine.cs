[System.Serializable]
public class blackjackengine : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject HitButton;

    public UnityEngine.GameObject DealButton;

    public UnityEngine.GameObject StandButton;

    public UnityEngine.GameObject SplitButton;

    public UnityEngine.GameObject DoubleButton;

    public UnityEngine.GameObject DoneButton;

    public UnityEngine.GameObject chips;

    /// <summary>
    /// Card slots for the player's hand; slot i shows the i-th letter of userCards. deal and
    /// wagerUI index dealerCardObjects up to this array's length, so the dealer array must be at
    /// least as long.
    /// </summary>
    public PlayingCard[] playerCardObjects;

    public PlayingCard[] dealerCardObjects;

    public UnityEngine.TextMesh balanceText;

    /// <summary>
    /// Set by stand once the player's turn is over. While it is false, scoreCards leaves the
    /// dealer's first card face down and tally hides the dealer total. amDone clears it for the
    /// next round.
    /// </summary>
    public bool dealerTurn;

    /// <summary>
    /// Size of one counting step for visibleBalance. addMoneyFromStore and addMoneyToBalance pick
    /// it from the payout size, and each dinkIt call adds it once.
    /// </summary>
    public int dinkAmount;

    /// <summary>
    /// Y position of the first betting chip; showWagerChips places the seven chips 70 units apart
    /// going down from here.
    /// </summary>
    public float TopOfChipRow;

    public float BottomOfChipRow;

    public chipButtonScript Chip1;

    public chipButtonScript Chip5;

    public chipButtonScript Chip25;

    public chipButtonScript Chip100;

    public chipButtonScript Chip1000;

    public chipButtonScript Chip10000;

    public chipButtonScript Chip100000;

    public UnityEngine.GameObject ChipLight;

    /// <summary>
    /// Money on the table this round. addAmount takes it out of balance, so a win has to pay back
    /// twice this amount: the stake plus even money.
    /// </summary>
    public int wager;

    public UnityEngine.TextMesh dealerScoreTextMesh;

    public UnityEngine.TextMesh playerScoreTextMesh;

    public UnityEngine.TextMesh deckTextMesh;

    /// <summary>
    /// When false, shuffleAllCards returns at once, and since deal resets currentCard to 0, every
    /// round deals the deck in its current order from the top. split sets it to true.
    /// </summary>
    public bool shuffleThoseCards;

    /// <summary>
    /// Dealer hand as card letters in deal order; index 0 is the hole card that stays hidden until
    /// the dealer's turn.
    /// </summary>
    public string dealerCards;

    public int dealerScore;

    /// <summary>
    /// Comma-separated rank names, rebuilt by scoreCards on every call.
    /// </summary>
    public string dealerScoreText;

    /// <summary>
    /// Player hand as card letters; its length is also the number of cards held, which the
    /// blackjack and double checks use.
    /// </summary>
    public string userCards;

    public int userScore;

    public string userScoreText;

    public string splitCards;

    public int splitScore;

    public string splitScoreText;

    public UnityEngine.TextMesh masterScoreTextMesh;

    public bool isDoubled;

    /// <summary>
    /// The shoe as a 52-letter string, one code per card; deal and every draw take the letter at
    /// currentCard.
    /// </summary>
    public string deck;

    public int state;

    /// <summary>
    /// Index of the next letter of deck to deal. deal resets it to 0, and each player or dealer
    /// draw moves it on by one.
    /// </summary>
    public int currentCard;

    /// <summary>
    /// Stored bankroll with the current wager already taken out; it is written to the "Bank" pref
    /// when a round settles or money is added.
    /// </summary>
    public int balance;

    /// <summary>
    /// Amount shown by balanceText in Start, dinkIt and winner. It lags behind balance and rises in
    /// dinkAmount steps so a payout counts up on screen.
    /// </summary>
    public int visibleBalance;

    /// <summary>
    /// Shows the current wager as chips; addAmount refreshes it and deal clears it.
    /// </summary>
    public ChipStack potStack;

    public ChipStack winnerStack;

    public ChipStack blackJackStack;

    /// <summary>
    /// Set in winner for a two-card 21; chipGrab then adds one more wager to the payout.
    /// </summary>
    public bool isBlackjack;

    public CardAttractor chipAttractor;

    public UnityEngine.AudioSource dink;

    public UnityEngine.GameObject cheatButton;

    /// <summary>
    /// Shown by wagerUI when the saved bank is exactly 0.
    /// </summary>
    public UnityEngine.GameObject store;

    public blackjackengine()
    {
        this.dealerCards = string.Empty;
        this.dealerScoreText = string.Empty;
        this.userCards = string.Empty;
        this.userScoreText = string.Empty;
        this.splitCards = string.Empty;
        this.splitScoreText = string.Empty;
        // Holds each of the 52 card letters once. By CardScore and CardName, each run of 13 (A–M,
        // N–Z, a–m, n–z) is one suit: ranks 2 to 10, then Jack, Queen, King and Ace.
        this.deck = "AzByCxDwEvFuGtHsIrJqKpLoMnNmOlPkQjRiShTgUfVeWdXcYbZa";
        // Default bank only; Start replaces it with the saved "Bank" pref, or 1000 when none is
        // saved.
        this.balance = 1000;
    }

    public virtual void Start()
    {
        // wagerUI runs first so the card slots are blanked and the betting chips shown; it also
        // loads balance, which the next line reads again.
        this.wagerUI(true);
        this.balance = UnityEngine.PlayerPrefs.GetInt("Bank", 1000);
        this.cheatButton.SetActiveRecursively(false);
        this.visibleBalance = this.balance;
        // dollars inserts thousands separators, so 1000 shows as "$1,000".
        this.balanceText.text = "$" + this.dollars(this.visibleBalance.ToString());
    }

    public virtual void addAmount(int amount)
    {
        // Moves the amount from balance to the wager only when balance covers it; otherwise
        // nothing moves, but the text and pot stack are still refreshed. Example: balance 30,
        // amount 25 gives balance 5 and wager +25, and a second 25 is refused.
        if (this.balance >= amount)
        {
            this.balance -= amount;
            this.wager += amount;
        }

        this.balanceText.text = "$" + this.balance;
        this.potStack.setAmount(this.wager);
    }

    public virtual void removeAmount(int amount)
    {
        // Returns the amount from the wager to balance, the reverse of addAmount.
        this.wager -= amount;
        this.balance += amount;
        this.balanceText.text = "$" + this.balance;
    }

    public virtual void amDone()
    {
        // Cleared before deal so that the new dealer hand is scored with its first card hidden.
        this.dealerTurn = false;

        // A round starts only when something has been wagered. The cheat button then appears only
        // if the "Cheat" counter kept by addCheats is above zero.
        if (this.wager > 0)
        {
            this.deal();
            if (UnityEngine.PlayerPrefs.GetInt("Cheat", 0) > 0)
            {
                this.cheatButton.SetActiveRecursively(true);
            }
        }
    }

    public virtual void deal()
    {
        int i = 0;
        int cardSlots = this.playerCardObjects.Length;
        // Starts a round. It clears the three chip stacks, pulls every card slot back, resets the
        // hand state, reshuffles when that is enabled, and deals two letters each, player first;
        // dealUI then animates and scores them.
        this.potStack.setAmount(0);
        this.winnerStack.setAmount(0);
        this.blackJackStack.setAmount(0);
        for (i = 0; i < cardSlots; i++)
        {
            this.playerCardObjects[i].moveBack();
            this.dealerCardObjects[i].moveBack();
        }

        this.isDoubled = false;
        this.userScoreText = string.Empty;
        this.dealerScoreText = string.Empty;
        this.masterScoreTextMesh.text = "Dealing...";
        this.userCards = string.Empty;
        this.dealerCards = string.Empty;
        this.currentCard = 0;
        this.isBlackjack = false;
        // The shuffle must run before any letter is read, because shuffleAllCards also rearranges
        // positions 0, 1 and 3. Those are exactly the player's two cards and the dealer's second
        // card dealt below.
        this.shuffleAllCards();
        // The player gets deck[0] and deck[1], the dealer deck[2] and deck[3], which leaves
        // currentCard at 4 for the first hit.
        this.userCards = this.userCards + this.deck.Substring(this.currentCard, 1);
        this.currentCard++;
        this.userCards = this.userCards + this.deck.Substring(this.currentCard, 1);
        this.currentCard++;
        this.dealerCards = this.dealerCards + this.deck.Substring(this.currentCard, 1);
        this.currentCard++;
        this.dealerCards = this.dealerCards + this.deck.Substring(this.currentCard, 1);
        this.currentCard++;
        // Started by name, so it can also be stopped by name with StopCoroutine.
        this.StartCoroutine("dealUI");
    }

    public virtual string dollars(string input)
    {
        // Walks the digit string from its last character and puts a comma in front before each new
        // group of three. Example, "1234567": 7, 6, 5 give "567"; then ",567"; then 4, 3, 2 give
        // "234,567"; then ",234,567"; then "1,234,567". An empty input returns an empty string.
        string formatted = string.Empty;
        int digitsInGroup = 0;
        for (int i = 0; i < input.Length; i++)
        {
            if (digitsInGroup == 3)
            {
                digitsInGroup = 0;
                formatted = "," + formatted;
            }

            digitsInGroup++;
            formatted = input.Substring(input.Length - 1 - i, 1) + formatted;
        }

        return formatted;
    }

    public virtual void dinkIt()
    {
        // Called through Invoke once per scheduled step. It plays the chip sound and raises the
        // shown balance by dinkAmount.
        this.dink.Play();
        this.visibleBalance += this.dinkAmount;
        this.balanceText.text = "$" + this.dollars(this.visibleBalance.ToString());
    }

    public virtual void addCheats(int xamt)
    {
        // Adds xamt to the saved "Cheat" counter that amDone checks before showing the cheat
        // button.
        int @int = UnityEngine.PlayerPrefs.GetInt("Cheat", 0);
        UnityEngine.PlayerPrefs.SetInt("Cheat", @int + xamt);
    }

    public virtual void addMoneyFromStore(int xamt)
    {
        int num = 0;
        // The tiers keep the number of ticks small: above 100000 gives 10000, above 10000 gives
        // 1000, above 1000 gives 100, above 100 gives 50, above 50 gives 10, and anything else 1.
        // Example: 5000 gives 100 per tick, so 50 ticks from 1.0 s to 5.9 s.
        if (xamt > 100000)
        {
                this.dinkAmount = 10000;
        }
        else if (xamt > 10000)
            {
                this.dinkAmount = 1000;
            }
        else if(xamt > 1000)
            {
                this.dinkAmount = 100;
            }
        else if (xamt > 100)
            {
                this.dinkAmount = 50;
            }
        else if (xamt > 50)
            {
                this.dinkAmount = 10;
            }
        else
            {
                this.dinkAmount = 1;
            }

        num = 0;
        while (true)
        {
            // Schedules xamt / dinkAmount dinkIt calls 0.1 s apart, starting one second from now.
            if (num < xamt / this.dinkAmount)
            {
                this.Invoke("dinkIt", 1 + num * 0.1f);
                num++;
                continue;
            }

            // balance takes the whole amount at once, clamped at 0 and saved; only the display
            // catches up through the scheduled ticks.
            this.balance += xamt;
            if (this.balance < 0)
            {
                this.balance = 0;
            }

            UnityEngine.PlayerPrefs.SetInt("Bank", this.balance);
            break;
        }
    }

    public virtual void addMoneyToBalance(int xamt)
    {
        // Pays out a win. It pulls the chips toward chipAttractor, destroys every object tagged
        // "Chip" after one second, counts the payout up with dinkIt ticks, and returns to betting
        // through wagerThis once the ticks are done.
        this.chipAttractor.Attract();
        UnityEngine.GameObject[] tableChips = UnityEngine.GameObject.FindGameObjectsWithTag("Chip");
        int i = 0;
        int chipCount = tableChips.Length;
        // Uses the same tiers as addMoneyFromStore.
        if (xamt > 100000)
        {
                this.dinkAmount = 10000;
        }
        else if (xamt > 10000)
            {
                this.dinkAmount = 1000;
            }
        else if(xamt > 1000)
            {
                this.dinkAmount = 100;
            }
        else if (xamt > 100)
            {
                this.dinkAmount = 50;
            }
        else if (xamt > 50)
            {
                this.dinkAmount = 10;
            }
        else
            {
                this.dinkAmount = 1;
            }

        i = 0;
        while (true)
        {
            if (i < chipCount)
            {
                UnityEngine.Object.Destroy(tableChips[i], 1f);
                i++;
                continue;
            }

            // Reuses i as the tick counter; after this loop it equals the number of ticks.
            // Example: 75 gives dinkAmount 10, so 7 ticks at 1.0 to 1.6 s and 5 added at once.
            i = 0;
            while (true)
            {
                if (i < xamt / this.dinkAmount)
                {
                    this.Invoke("dinkIt", 1 + i * 0.1f);
                    i++;
                    continue;
                }

                // The remainder below one tick is shown with the first tick.
                this.visibleBalance += xamt % this.dinkAmount;
                // Due 2.1 s after the last tick, so with 7 ticks wagerThis runs at 3.7 s and
                // betting reopens after the count-up ends.
                this.Invoke("wagerThis", 3 + i * 0.1f);
                // balance and the "Bank" pref take the full payout now, before the display has
                // finished counting.
                this.balance += xamt;
                if (this.balance < 0)
                {
                    this.balance = 0;
                }

                UnityEngine.PlayerPrefs.SetInt("Bank", this.balance);
                break;
            }

            break;
        }
    }

    public virtual System.Collections.IEnumerator dealUI()
    {
        // Hides all buttons while scoreCards animates the four dealt cards, then enables Hit and
        // Stand, updates the score text and decides whether Double is offered.
        this.hideAllOptions();
        yield return this.StartCoroutine(this.scoreCards());
        this.playerUI();
        this.tally();
        this.decideAndShowTheDoubleButton();
    }

    public virtual void decideAndShowTheDoubleButton()
    {
        // Double is offered only on the first two cards, and only when twice the wager is below
        // balance. Example: wager 100 and balance 250 shows it; balance 200 hides it, since 200 is
        // not below 200.
        if (this.userCards.Length > 2)
        {
            this.DoubleButton.active = false;
        }
        else
            if (this.wager * 2 < this.balance)
        {
                this.DoubleButton.active = true;
            }
        else
        {
                this.DoubleButton.active = false;
            }
    }

    /// <summary>
    /// Draws one card for the player. Going over 21 ends the player's turn at once, unless the
    /// hand is doubled, whose own stand is already running.
    /// </summary>
    public virtual System.Collections.IEnumerator hit()
    {
        this.userCards = this.userCards + this.deck.Substring(this.currentCard, 1);
        this.currentCard++;
        // Runs after the new letter is added, so a third card hides Double.
        this.decideAndShowTheDoubleButton();
        yield return this.StartCoroutine(this.scoreCards());
        this.tally();
        if (this.userScore > 21 && !this.isDoubled)
        {
            this.StartCoroutine(this.stand());
        }
    }

    public virtual System.Collections.IEnumerator dealerX()
    {
        // Draws one dealer card from currentCard and rescores; dealRepeating calls it once per
        // dealer hit.
        this.dealerCards = this.dealerCards + this.deck.Substring(this.currentCard, 1);
        this.currentCard++;
        yield return this.StartCoroutine(this.scoreCards());
        this.tally();
    }

    public virtual System.Collections.IEnumerator stand()
    {
        // Ends the player's turn: hides the cheat button and every control, rescores, then sets
        // dealerTurn and hands off to dealRepeating.
        this.cheatButton.SetActiveRecursively(false);
        this.dealerUI();
        yield return this.StartCoroutine(this.scoreCards());
        this.tally();
        // Set only after this scoreCards, so the hole card is turned over by the scoreCards at the
        // start of dealRepeating, which checks this flag.
        this.dealerTurn = true;
        this.StartCoroutine(this.dealRepeating());
    }

    public virtual System.Collections.IEnumerator dealRepeating()
    {
        // This first scoring reveals the hole card. A two-card player 21 against a dealer under 21
        // then settles at once, skipping the dealer's draws.
        yield return this.StartCoroutine(this.scoreCards());
        if (this.userScore == 21 && this.dealerScore < 21 && this.userCards.Length == 2)
        {
            this.tally();
            this.StartCoroutine(this.winner());
            yield return new UnityEngine.WaitForSeconds(2f);
            yield break;
        }

        yield return new UnityEngine.WaitForSeconds(1f);

        // The dealer stands above 17 and draws on 17 or less. Example: 10 + 8 = 18 stands; 10 + 7
        // = 17 draws another card.
        if (this.dealerScore > 17)
        {
            this.StartCoroutine(this.winner());
            yield return new UnityEngine.WaitForSeconds(2f);
            yield break;
        }

        int turns = 0;
        // Caps the loop at 10 dealer draws, 1.5 s apart, checking for a stand after each one.
        for (turns = 0; turns < 10; turns++)
        {
            yield return this.StartCoroutine(this.dealerX());
            yield return new UnityEngine.WaitForSeconds(1.5f);
            if (this.dealerScore > 17)
            {
                this.StartCoroutine(this.winner());
                yield return new UnityEngine.WaitForSeconds(2f);
                yield break;
            }
        }
    }

    public virtual void split()
    {
        // Turns shuffling on for good and reshuffles the deck now; from then on every deal
        // reshuffles again.
        this.shuffleThoseCards = true;
        this.shuffleAllCards();
    }

    public virtual void shuffleAllCards()
    {
        if (!this.shuffleThoseCards)
        {
            return;
        }

        // Makes three passes over the deck. Each pass reads the cards in order and puts each one
        // at the front or the back of a new string, so the deck stays 52 letters with each card
        // once. Random.Range(0, 100) gives 0–99 and only 51–99 go to the front, which is 49 times
        // in 100.
        string shuffled = string.Empty;
        int i = 0;
        while (true)
        {
            if (i < this.deck.Length)
            {
                if (UnityEngine.Random.Range(0, 100) > 50)
                {
                    shuffled = this.deck.Substring(i, 1) + shuffled;
                }
                else
                {
                    shuffled += this.deck.Substring(i, 1);
                }

                i++;
                continue;
            }

            this.deck = shuffled;
            shuffled = string.Empty;
            i = 0;
            while (true)
            {
                if (i < this.deck.Length)
                {
                    if (UnityEngine.Random.Range(0, 100) > 50)
                    {
                        shuffled = this.deck.Substring(i, 1) + shuffled;
                    }
                    else
                    {
                        shuffled += this.deck.Substring(i, 1);
                    }

                    i++;
                    continue;
                }

                this.deck = shuffled;
                shuffled = string.Empty;
                i = 0;
                while (true)
                {
                    if (i < this.deck.Length)
                    {
                        if (UnityEngine.Random.Range(0, 100) > 50)
                        {
                            shuffled = this.deck.Substring(i, 1) + shuffled;
                        }
                        else
                        {
                            shuffled += this.deck.Substring(i, 1);
                        }

                        i++;
                        continue;
                    }

                    this.deck = shuffled;
                    // The two fix-ups run on the final order after the third pass, before deal
                    // takes cards from the top.
                    this.preventSplit();
                    this.preventInsurance();
                    break;
                }

                break;
            }

            break;
        }
    }

    public virtual void preventSplit()
    {
        string oldDeck = this.deck;
        // Stops the player's opening cards from being a pair. When positions 0 and 1 have the same
        // name, position 1 is replaced by the first of positions 20 to 23 whose name differs, and
        // the deck from position 2 follows unchanged. Names are compared, so a Jack and a King
        // count as different even though both score 10.
        string firstCard = oldDeck.Substring(0, 1);
        string firstName = this.CardName(oldDeck.Substring(0, 1));
        string secondCard = oldDeck.Substring(0, 1);
        string secondName = this.CardName(oldDeck.Substring(1, 1));
        if (firstName == secondName)
        {
            secondName = this.CardName(oldDeck.Substring(20, 1));
            secondCard = oldDeck.Substring(20, 1);
            if (firstName == secondName)
            {
                secondName = this.CardName(oldDeck.Substring(21, 1));
                secondCard = oldDeck.Substring(21, 1);
            }

            if (firstName == secondName)
            {
                secondName = this.CardName(oldDeck.Substring(22, 1));
                secondCard = oldDeck.Substring(22, 1);
            }

            if (firstName == secondName)
            {
                secondName = this.CardName(oldDeck.Substring(23, 1));
                secondCard = oldDeck.Substring(23, 1);
            }

            // Two letters plus 50 from index 2 keeps the length at 52. If all four candidates
            // match, the last one tried is used anyway.
            this.deck = firstCard + secondCard + oldDeck.Substring(2, 50);
        }
    }

    public virtual void preventInsurance()
    {
        string oldDeck = this.deck;
        // Position 3 is the dealer's second card, which scoreCards shows face up; position 2 is
        // the hole card. An Ace here is swapped for the first non-Ace among positions 20 to 23.
        string upCard = oldDeck.Substring(3, 1);
        string upCardName = this.CardName(upCard);
        string replacement = string.Empty;
        string replacementName = string.Empty;
        if (upCardName == "Ace")
        {
            replacementName = this.CardName(oldDeck.Substring(20, 1));
            replacement = oldDeck.Substring(20, 1);
            if ("Ace" == replacementName)
            {
                replacementName = this.CardName(oldDeck.Substring(21, 1));
                replacement = oldDeck.Substring(21, 1);
            }

            if ("Ace" == replacementName)
            {
                replacementName = this.CardName(oldDeck.Substring(22, 1));
                replacement = oldDeck.Substring(22, 1);
            }

            if ("Ace" == replacementName)
            {
                replacementName = this.CardName(oldDeck.Substring(23, 1));
                replacement = oldDeck.Substring(23, 1);
            }

            // Keeps positions 0–2 and 4–51 and puts the replacement into position 3, so the length
            // stays 52.
            this.deck = oldDeck.Substring(0, 3) + replacement + oldDeck.Substring(4, 48);
        }
    }

    public virtual void showWagerChips()
    {
        // Lays the seven betting chips 70 units apart from TopOfChipRow downward, smallest value
        // on top, then lights them and prompts for bets.
        this.Chip1.moveHere(this.TopOfChipRow - 0);
        this.Chip5.moveHere(this.TopOfChipRow - 70);
        this.Chip25.moveHere(this.TopOfChipRow - 140);
        this.Chip100.moveHere(this.TopOfChipRow - 210);
        this.Chip1000.moveHere(this.TopOfChipRow - 280);
        this.Chip10000.moveHere(this.TopOfChipRow - 350);
        this.Chip100000.moveHere(this.TopOfChipRow - 420);
        this.ChipLight.active = true;
        this.masterScoreTextMesh.text = "Place your bets!";
    }

    public virtual void hideWagerChips()
    {
        // Moves all seven chips to BottomOfChipRow and turns the light off; each play-phase UI
        // method calls this.
        this.Chip1.moveHere(this.BottomOfChipRow);
        this.Chip5.moveHere(this.BottomOfChipRow);
        this.Chip25.moveHere(this.BottomOfChipRow);
        this.Chip100.moveHere(this.BottomOfChipRow);
        this.Chip1000.moveHere(this.BottomOfChipRow);
        this.Chip10000.moveHere(this.BottomOfChipRow);
        this.Chip100000.moveHere(this.BottomOfChipRow);
        this.ChipLight.active = false;
    }

    public virtual void chipGrab()
    {
        // Run by Invoke from winner one second after a win. It pays twice the wager, or three
        // times for blackjack. Example: wager 100 pays 200, or 300 for blackjack, on top of a
        // balance that already had the 100 taken out.
        int xamt = this.wager * 2;
        if (this.isBlackjack)
        {
            xamt += this.wager;
        }

        this.addMoneyToBalance(xamt);
    }

    /// <summary>
    /// Settles the round. A dealer's bust counts as 0 and a player's as -1, so a player who busts
    /// loses even when the dealer busts too.
    /// </summary>
    public virtual System.Collections.IEnumerator winner()
    {
        UnityEngine.MonoBehaviour.print("finding a winner" + UnityEngine.Time.realtimeSinceStartup);
        // Gathered before branching so that both a push and a loss can destroy the table chips
        // after one second.
        UnityEngine.GameObject[] chips = UnityEngine.GameObject.FindGameObjectsWithTag("Chip");
        int i = 0;
        int playerTotal = this.userScore;
        int dealerTotal = this.dealerScore;
        if (playerTotal > 21)
        {
            playerTotal = -1;
        }

        if (dealerTotal > 21)
        {
            dealerTotal = 0;
        }

        int chipCount = chips.Length;
        // Push: the wager goes back into balance and is saved, and betting reopens after 4 s.
        if (playerTotal == dealerTotal)
        {
            this.masterScoreTextMesh.text = "Push!";
            for (i = 0; i < chipCount; i++)
            {
                UnityEngine.Object.Destroy(chips[i], 1f);
            }

            this.balance += this.wager;
            this.balanceText.text = "$" + this.balance;
            UnityEngine.PlayerPrefs.SetInt("Bank", this.balance);
            this.Invoke("wagerThis", 4f);
            this.visibleBalance = this.balance;
        }
        else if (playerTotal > dealerTotal)
        {
            this.masterScoreTextMesh.text = "You won!";
            GameCenterBinding.reportAchievement("p.com.alvatra.blackjack.neophyte", 100f);
            // "wins" counts wins since the last loss, and a push does not reset it. It goes
            // 0→1→2→3→4 over the first four wins; the fifth win sees 4 and reports the other
            // achievement instead of counting on.
            if (UnityEngine.PlayerPrefs.GetInt("wins", 0) >= 4)
            {
                GameCenterBinding.reportAchievement("p.com.alvatra.blackjack.five", 100f);
            }
            else
            {
                UnityEngine.PlayerPrefs.SetInt("wins", UnityEngine.PlayerPrefs.GetInt("wins", 0) + 1);
            }

            // winnerStack shows the matching payout chips next to the pot.
            this.winnerStack.setAmount(this.wager);
            // Blackjack is decided here from two cards and 21, so it covers both the early path in
            // dealRepeating and a two-card 21 settled after the dealer plays.
            if (this.userCards.Length == 2 && playerTotal == 21)
            {
                this.isBlackjack = true;
                this.masterScoreTextMesh.text = "BLACKJACK!!!";
                GameCenterBinding.reportAchievement("p.blackjack", 100f);
            }

            if (this.isBlackjack)
            {
                this.blackJackStack.setAmount(this.wager);
            }

            // Fixed at balance before chipGrab adds the payout, so the ticks count up from the
            // pre-payout amount.
            this.visibleBalance = this.balance;
            this.Invoke("chipGrab", 1f);
        }
        else
        {
            this.masterScoreTextMesh.text = "Simon wins!";
            for (i = 0; i < chipCount; i++)
            {
                UnityEngine.Object.Destroy(chips[i], 1f);
            }

            // Loss: balance already lost the wager in addAmount, so saving it settles the bet, and
            // "wins" starts over.
            UnityEngine.PlayerPrefs.SetInt("Bank", this.balance);
            this.Invoke("wagerThis", 4f);
            this.visibleBalance = this.balance;
            UnityEngine.PlayerPrefs.SetInt("wins", 0);
        }

        // Cards are pulled back 3 s after settlement, before the 4 s wagerThis reset.
        yield return new UnityEngine.WaitForSeconds(3f);
        this.sweepCards();
    }

    public virtual void wagerThis()
    {
        // Returns to betting: clears the wager and the score texts and shows the chips. It is
        // invoked after a push, after a loss, or at the end of a paid win.
        this.wager = 0;
        this.wagerUI(false);
        this.dealerScoreTextMesh.text = string.Empty;
        this.playerScoreTextMesh.text = string.Empty;
        this.masterScoreTextMesh.text = "Place your bets!";
    }

    public virtual void sweepCards()
    {
        int i = 0;
        int cardCount = 0;
        // Pulls back only the slots used this round, one for each letter in each hand.
        cardCount = this.userCards.Length;
        i = 0;
        while (true)
        {
            if (i >= cardCount)
            {
                break;
            }

            this.playerCardObjects[i].moveBack();
            i++;
        }

        cardCount = this.dealerCards.Length;
        i = 0;
        while (true)
        {
            if (i >= cardCount)
            {
                break;
            }

            this.dealerCardObjects[i].moveBack();
            i++;
        }

        cardCount = this.dealerCards.Length;
        i = 0;
        while (true)
        {
            if (i >= cardCount)
            {
                break;
            }

            this.dealerCardObjects[i].moveBack();
            i++;
        }
    }

    public virtual void hideMoney()
    {
    }

    public virtual void hideCards()
    {
    }

    public virtual void tally()
    {
        // The dealer total stays blank until dealerTurn so that the hole card's value is not given
        // away.
        if (this.dealerTurn)
        {
            this.dealerScoreTextMesh.text = this.dealerScore + string.Empty;
        }
        else
            {
                this.dealerScoreTextMesh.text = string.Empty;
            }

        this.playerScoreTextMesh.text = this.userScore + string.Empty;
    }

    public virtual void hideAllOptions()
    {
        // Hides all five play buttons; the Split button is not changed.
        this.DoneButton.active = false;
        this.DoubleButton.active = false;
        this.HitButton.active = false;
        this.DealButton.active = false;
        this.StandButton.active = false;
    }

    public virtual void wagerUI(bool instant)
    {
        // Blanks every card slot with "91", then shows Done and the betting chips with the other
        // buttons off.
        int cardSlots = this.playerCardObjects.Length;
        int i = 0;
        i = 0;
        while (true)
        {
            if (i >= cardSlots)
            {
                this.DoneButton.active = true;
                this.showWagerChips();
                this.DoubleButton.active = false;
                this.HitButton.active = false;
                this.DealButton.active = false;
                this.StandButton.active = false;
                // Reads the saved bank instead of keeping balance as it is; the store opens only
                // when the saved value is exactly 0.
                this.balance = UnityEngine.PlayerPrefs.GetInt("Bank", 1000);
                if (this.balance == 0)
                {
                    this.store.SetActiveRecursively(true);
                }

                break;
            }
			
            this.playerCardObjects[i].setValueOfPlayingCard("91");
            this.dealerCardObjects[i].setValueOfPlayingCard("91");
            i++;
        }
    }

    public virtual void cheat()
    {
        // Shows the real faces of the dealer's first two cards, including the hole card that
        // scoreCards keeps hidden until dealerTurn. It needs dealerCards to hold at least two
        // letters, so it only works after deal.
        int i = 0;
        i = 0;
        while (true)
        {
            if (i < 2)
            {
                string orgCardValue = this.dealerCards.Substring(i, 1);
                this.dealerCardObjects[i].setValueOfPlayingCardToChar(orgCardValue);
                i++;
                continue;
            }

            break;
        }
    }

    public virtual void dealerUI()
    {
        // Control state for the dealer's turn: every button and the chips hidden.
        this.DoneButton.active = false;
        this.hideWagerChips();
        this.DoubleButton.active = false;
        this.HitButton.active = false;
        this.DealButton.active = false;
        this.StandButton.active = false;
    }

    public virtual void restartUI()
    {
        // Only the Deal button is shown.
        this.DoneButton.active = false;
        this.hideWagerChips();
        this.DoubleButton.active = false;
        this.HitButton.active = false;
        this.DealButton.active = true;
        this.StandButton.active = false;
    }

    public virtual void playerUI()
    {
        // Player turn: Hit and Stand are shown. Double is left alone because dealUI calls
        // decideAndShowTheDoubleButton right after this.
        this.DoneButton.active = false;
        this.hideWagerChips();
        this.HitButton.active = true;
        this.DealButton.active = false;
        this.StandButton.active = true;
    }

    public virtual System.Collections.IEnumerator scoreCards()
    {
       
        // Scores both hands from scratch on every call. It sets each slot's face, slides in cards
        // that are not yet moving forward with 0.2 s between them, and builds the name lists.
        // Totals count Aces low, then raise them. Cards already moved are not animated again, so
        // repeated calls only wait for new cards.
        int numCardsToCount = 0;
       
        int tempScore = 0;
          
        int aceCount = 0;
        
        int i = 0;
      
        string cardCode = string.Empty;
      
        int ScoreLow = 0;
            
        numCardsToCount = 0;
        numCardsToCount = this.userCards.Length;
        tempScore = 0;
        aceCount = 0;
        this.userScoreText = string.Empty;
        this.dealerScoreText = string.Empty;
        i = 0;
        while (true)
        {
            if (i < numCardsToCount)
            {
                cardCode = this.userCards.Substring(i, 1);
                ScoreLow = this.CardScoreLow(cardCode);
                this.playerCardObjects[i].setValueOfPlayingCardToChar(cardCode);
                if (!this.playerCardObjects[i].movingForward)
                {
                    this.playerCardObjects[i].moveForward();
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                }

                this.userScoreText += this.CardName(cardCode);
                if (i < numCardsToCount - 1)
                {
                    this.userScoreText += ", ";
                }

                // CardScoreLow returns 1 only for Aces, so this counts the Aces in the hand.
                if (ScoreLow == 1)
                {
                    aceCount++;
                }

                tempScore += ScoreLow;
                i++;
                continue;
            }

            i = 0;
            // Each Ace adds 10 while the total stays at most 21. Example: Ace, Ace, 9 is 11 low;
            // the first Ace makes it 21, and the second would make 31, so the total stays 21.
            while (true)
            {
                if (i < aceCount)
                {
                    if (tempScore + 10 < 22)
                    {
                        tempScore += 10;
                    }

                    i++;
                    continue;
                }

                break;
            }

            this.userScore = tempScore;
            yield return new UnityEngine.WaitForSeconds(0.3f);
            i = 0;
            numCardsToCount = 0;
            numCardsToCount = this.dealerCards.Length;
            // With exactly two dealer cards and dealerTurn set, the hole card's face is turned up;
            // i is still 0 here, so this is always that first card.
            if (numCardsToCount == 2 && i == 0 && this.dealerTurn)
            {
                cardCode = this.dealerCards.Substring(i, 1);
                ScoreLow = this.CardScoreLow(cardCode);
                this.dealerCardObjects[i].setValueOfPlayingCardToChar(cardCode);
            }
          
            tempScore = 0;
            aceCount = 0;
            i = 0;
            while (true)
            {
                if (i < numCardsToCount)
                {
                    cardCode = this.dealerCards.Substring(i, 1);
                    ScoreLow = this.CardScoreLow(cardCode);
                    // Card 0 is skipped here, so it keeps the face set by wagerUI until the check
                    // above reveals it, yet its value still counts in dealerScore.
                    if (i != 0)
                    {
                        this.dealerCardObjects[i].setValueOfPlayingCardToChar(cardCode);
                    }

                    if (!this.dealerCardObjects[i].movingForward)
                    {
                        this.dealerCardObjects[i].moveForward();
                        yield return new UnityEngine.WaitForSeconds(0.2f);
                    }

                    this.dealerScoreText += this.CardName(cardCode);
                    if (i < numCardsToCount - 1)
                    {
                        this.dealerScoreText += ", ";
                    }

                    if (ScoreLow == 1)
                    {
                        aceCount++;
                    }

                    tempScore += ScoreLow;
                    i++;
                    continue;
                }

                i = 0;
                while (true)
                {
                    if (i < aceCount)
                    {
                        if (tempScore + 10 < 22)
                        {
                            tempScore += 10;
                        }

                        i++;
                        continue;
                    }

                    break;
                }

                this.dealerScore = tempScore;
                // tally decides whether the dealer total is shown.
                this.tally();
                break;
            }

            break;
        }
    }

    public virtual void @double()
    {
        // Doubles the stake through addAmount, which moves nothing if balance is short, then
        // starts hit and stand together. isDoubled stops hit from starting a second stand on a
        // bust.
        this.isDoubled = true;
        this.addAmount(this.wager);
        this.StartCoroutine(this.hit());
        this.StartCoroutine(this.stand());
    }

    public virtual int CardScore(string c)
    {
        // Maps a card letter to its score, with Aces as 11 and any other string as 0. Within each
        // run of 13 letters the order is 2 to 10, three cards worth 10, then the Ace.
        PlayingCardObjectLite playingCardObjectLite = new PlayingCardObjectLite();
        string text = c;
        if (text == "A")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 1;
        }
        else if (text == "B")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 1;
        }
        else if (text == "C")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 1;
        }
        else if (text == "D")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 1;
        }
        else if (text == "E")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 1;
        }
        else if (text == "F")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 1;
        }
        else if (text == "G")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 1;
        }
        else if (text == "H")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 1;
        }
        else if (text == "I")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "J")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "K")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "L")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "M")
        {
            playingCardObjectLite.value = 11;
            playingCardObjectLite.face = 1;
        }
        else if (text == "N")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 2;
        }
        else if (text == "O")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 2;
        }
        else if (text == "P")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 2;
        }
        else if (text == "Q")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 2;
        }
        else if (text == "R")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 2;
        }
        else if (text == "S")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 2;
        }
        else if (text == "T")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 2;
        }
        else if (text == "U")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 2;
        }
        else if (text == "V")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "W")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "X")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "Y")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "Z")
        {
            playingCardObjectLite.value = 11;
            playingCardObjectLite.face = 2;
        }
        else if (text == "a")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 3;
        }
        else if (text == "b")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 3;
        }
        else if (text == "c")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 3;
        }
        else if (text == "d")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 3;
        }
        else if (text == "e")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 3;
        }
        else if (text == "f")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 3;
        }
        else if (text == "g")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 3;
        }
        else if (text == "h")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 3;
        }
        else if (text == "i")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "j")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "k")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "l")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "m")
        {
            playingCardObjectLite.value = 11;
            playingCardObjectLite.face = 3;
        }
        else if (text == "n")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 4;
        }
        else if (text == "o")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 4;
        }
        else if (text == "p")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 4;
        }
        else if (text == "q")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 4;
        }
        else if (text == "r")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 4;
        }
        else if (text == "s")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 4;
        }
        else if (text == "t")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 4;
        }
        else if (text == "u")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 4;
        }
        else if (text == "v")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "w")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "x")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "y")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "z")
        {
            playingCardObjectLite.value = 11;
            playingCardObjectLite.face = 4;
        }
        else
        {
            playingCardObjectLite.value = 0;
            playingCardObjectLite.face = 0;
        }

        return playingCardObjectLite.value;
    }

    public virtual string CardName(string c)
    {
        // Uses the same letter layout and returns the rank as text, or "-" for anything else.
        // preventSplit and preventInsurance compare these names rather than scores.
        string text = string.Empty;
        string text2 = c;
        if (text2 == "A")
        {
            text = "2";
        }
        else if (text2 == "B")
        {
            text = "3";
        }
        else if (text2 == "C")
        {
            text = "4";
        }
        else if (text2 == "D")
        {
            text = "5";
        }
        else if (text2 == "E")
        {
            text = "6";
        }
        else if (text2 == "F")
        {
            text = "7";
        }
        else if (text2 == "G")
        {
            text = "8";
        }
        else if (text2 == "H")
        {
            text = "9";
        }
        else if (text2 == "I")
        {
            text = "10";
        }
        else if (text2 == "J")
        {
            text = "Jack";
        }
        else if (text2 == "K")
        {
            text = "Queen";
        }
        else if (text2 == "L")
        {
            text = "King";
        }
        else if (text2 == "M")
        {
            text = "Ace";
        }
        else if (text2 == "N")
        {
            text = "2";
        }
        else if (text2 == "O")
        {
            text = "3";
        }
        else if (text2 == "P")
        {
            text = "4";
        }
        else if (text2 == "Q")
        {
            text = "5";
        }
        else if (text2 == "R")
        {
            text = "6";
        }
        else if (text2 == "S")
        {
            text = "7";
        }
        else if (text2 == "T")
        {
            text = "8";
        }
        else if (text2 == "U")
        {
            text = "9";
        }
        else if (text2 == "V")
        {
            text = "10";
        }
        else if (text2 == "W")
        {
            text = "Jack";
        }
        else if (text2 == "X")
        {
            text = "Queen";
        }
        else if (text2 == "Y")
        {
            text = "King";
        }
        else if (text2 == "Z")
        {
            text = "Ace";
        }
        else if (text2 == "a")
        {
            text = "2";
        }
        else if (text2 == "b")
        {
            text = "3";
        }
        else if (text2 == "c")
        {
            text = "4";
        }
        else if (text2 == "d")
        {
            text = "5";
        }
        else if (text2 == "e")
        {
            text = "6";
        }
        else if (text2 == "f")
        {
            text = "7";
        }
        else if (text2 == "g")
        {
            text = "8";
        }
        else if (text2 == "h")
        {
            text = "9";
        }
        else if (text2 == "i")
        {
            text = "10";
        }
        else if (text2 == "j")
        {
            text = "Jack";
        }
        else if (text2 == "k")
        {
            text = "Queen";
        }
        else if (text2 == "l")
        {
            text = "King";
        }
        else if (text2 == "m")
        {
            text = "Ace";
        }
        else if (text2 == "n")
        {
            text = "2";
        }
        else if (text2 == "o")
        {
            text = "3";
        }
        else if (text2 == "p")
        {
            text = "4";
        }
        else if (text2 == "q")
        {
            text = "5";
        }
        else if (text2 == "r")
        {
            text = "6";
        }
        else if (text2 == "s")
        {
            text = "7";
        }
        else if (text2 == "t")
        {
            text = "8";
        }
        else if (text2 == "u")
        {
            text = "9";
        }
        else if (text2 == "v")
        {
            text = "10";
        }
        else if (text2 == "w")
        {
            text = "Jack";
        }
        else if (text2 == "x")
        {
            text = "Queen";
        }
        else if (text2 == "y")
        {
            text = "King";
        }
        else if (text2 == "z")
        {
            text = "Ace";
        }
        else
        {
            text = "-";
        }

        return text;
    }

    public virtual int CardScoreLow(string c)
    {
        // Same as CardScore except that Aces score 1; scoreCards relies on 1 being only the Ace
        // value to count Aces.
        PlayingCardObjectLite playingCardObjectLite = new PlayingCardObjectLite();
        string text = c;
        if (text == "A")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 1;
        }
        else if (text == "B")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 1;
        }
        else if (text == "C")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 1;
        }
        else if (text == "D")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 1;
        }
        else if (text == "E")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 1;
        }
        else if (text == "F")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 1;
        }
        else if (text == "G")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 1;
        }
        else if (text == "H")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 1;
        }
        else if (text == "I")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "J")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "K")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "L")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 1;
        }
        else if (text == "M")
        {
            playingCardObjectLite.value = 1;
            playingCardObjectLite.face = 1;
        }
        else if (text == "N")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 2;
        }
        else if (text == "O")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 2;
        }
        else if (text == "P")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 2;
        }
        else if (text == "Q")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 2;
        }
        else if (text == "R")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 2;
        }
        else if (text == "S")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 2;
        }
        else if (text == "T")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 2;
        }
        else if (text == "U")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 2;
        }
        else if (text == "V")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "W")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "X")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "Y")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 2;
        }
        else if (text == "Z")
        {
            playingCardObjectLite.value = 1;
            playingCardObjectLite.face = 2;
        }
        else if (text == "a")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 3;
        }
        else if (text == "b")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 3;
        }
        else if (text == "c")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 3;
        }
        else if (text == "d")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 3;
        }
        else if (text == "e")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 3;
        }
        else if (text == "f")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 3;
        }
        else if (text == "g")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 3;
        }
        else if (text == "h")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 3;
        }
        else if (text == "i")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "j")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "k")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "l")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 3;
        }
        else if (text == "m")
        {
            playingCardObjectLite.value = 1;
            playingCardObjectLite.face = 3;
        }
        else if (text == "n")
        {
            playingCardObjectLite.value = 2;
            playingCardObjectLite.face = 4;
        }
        else if (text == "o")
        {
            playingCardObjectLite.value = 3;
            playingCardObjectLite.face = 4;
        }
        else if (text == "p")
        {
            playingCardObjectLite.value = 4;
            playingCardObjectLite.face = 4;
        }
        else if (text == "q")
        {
            playingCardObjectLite.value = 5;
            playingCardObjectLite.face = 4;
        }
        else if (text == "r")
        {
            playingCardObjectLite.value = 6;
            playingCardObjectLite.face = 4;
        }
        else if (text == "s")
        {
            playingCardObjectLite.value = 7;
            playingCardObjectLite.face = 4;
        }
        else if (text == "t")
        {
            playingCardObjectLite.value = 8;
            playingCardObjectLite.face = 4;
        }
        else if (text == "u")
        {
            playingCardObjectLite.value = 9;
            playingCardObjectLite.face = 4;
        }
        else if (text == "v")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "w")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "x")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "y")
        {
            playingCardObjectLite.value = 10;
            playingCardObjectLite.face = 4;
        }
        else if (text == "z")
        {
            playingCardObjectLite.value = 1;
            playingCardObjectLite.face = 4;
        }
        else
        {
            playingCardObjectLite.value = 0;
            playingCardObjectLite.face = 0;
        }

        return playingCardObjectLite.value;
    }

    public virtual void Main()
    {
    }
}
