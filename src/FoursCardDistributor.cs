/*
 * Runs a timed matching game over the objects tagged Card: a shuffled 52-character deck string
 * gives each card's face by index, dealing moves the cards forward one every 0.2 seconds, and only
 * then does a countdown from 10:00 start. Clicks reveal cards until four are picked; if all four
 * share the same x value from CharToPlayingCard they are moved back after 2 seconds, otherwise
 * reset, and 13 such sets win. Deck index p and allCards[p] describe the same card, so both must
 * keep the same order and allCards needs at least as many entries as deck has characters.
 */
using UnityEngine;

[System.Serializable]
public class FoursCardDistributor : MonoBehaviour
{
    public GameObject cardProxy; public Vector3 offset;
    public string deck = "AzByCxDwEvFuGtHsIrJqKpLoMnNmOlPkQjRiShTgUfVeWdXcYbZa";
    /// <summary>
    /// selectedCard1 to selectedCard4 hold indexes into allCards and deck, filled in order, with -1
    /// meaning empty.
    /// </summary>
    public int whichCard; public int selectedCard1 = -1; public int selectedCard2 = -1; public int selectedCard3 = -1; public int selectedCard4 = -1;
    public GameObject[] allCards; public string currentCard; public int countDownTime = 59;
    public GUIText countDown; public GameObject pickACard;
    public GameObject nicelyDone; public GameObject soClose;
    public GameObject returnToMainMenu; public bool done; public bool ready;
    /// <summary>
    /// pairs counts completed sets of four; startTime is the moment, in Time.time divided by
    /// Time.timeScale, at which the countdown reaches zero.
    /// </summary>
    public int pairs; public int startTime; public ChipStack stack;
    /// <summary>
    /// While paused, deltaTime holds the current time minus startTime, used to rebuild startTime on
    /// resume.
    /// </summary>
    public float deltaTime; public bool paused;
    public virtual void Start()
    {
        done = false; pairs = 0; ready = false;
        // The deck is shuffled before any card is dealt or revealed, since each card's face is
        // read from deck by index.
        shuffleAllCards();
        allCards = GameObject.FindGameObjectsWithTag("Card");
        InvokeRepeating("DealCards", 1.0f, 0.2f);
        selectedCard4 = -1; selectedCard3 = -1; selectedCard2 = -1; selectedCard1 = -1;
        nicelyDone.SetActiveRecursively(false); soClose.SetActiveRecursively(false);
    }

    public virtual string formattedTime(int secondz)
    {
        string times = null;
        // secondz/60 is integer division before Round: 600 gives "10:00", and 75 gives minute 1,
        // second 15, "01:15".
        int minute = (int)(Mathf.Round(secondz/60));
        int second = secondz - minute*60;
        if (second < 10)
            times = minute.ToString("00")+":0"+second;
        else
            times = minute.ToString("00")+":"+second;
        return times;
    }

    public virtual void DealCards()
    {
        // Called every 0.2 seconds from Start until every deck position has been dealt.
        var card = allCards[whichCard];
        PlayingCard currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.moveForward();
        whichCard++;
        if (whichCard >= deck.Length)
        {
            whichCard = 0; ready = true;
            // The countdown ends 600 seconds after dealing finishes; countDownTime 59 keeps Update
            // in the counting branch until it is recomputed.
            startTime = (int)(600+Mathf.Round(Time.time/Time.timeScale)); countDownTime = 59;
            // CancelInvoke stops the repeating DealCards.
            CancelInvoke();
        }
    }
    public virtual void HideCards()
    {
        // Runs 2 seconds after a matching fourth pick; all four indexes must be set.
        var card = allCards[selectedCard1];
        PlayingCard currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.moveBack();
        card = allCards[selectedCard2];
        currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.moveBack();
        card = allCards[selectedCard3];
        currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.moveBack();
        card = allCards[selectedCard4];
        currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.moveBack();
        // The 13th set calls goToMainMenu, since 52 cards make 13 sets of four.
        pairs++;
        selectedCard1 = -1; selectedCard2 = -1; selectedCard3 = -1; selectedCard4 = -1;
        if (pairs > 12)
            goToMainMenu();
    }
    public virtual void ResetCards()
    {
        // Runs 2 seconds after a non-matching fourth pick and clears the selection so clicks are
        // taken again.
        var card = allCards[selectedCard1];
        PlayingCard currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.setValueOfPlayingCard("91");
        card = allCards[selectedCard2];
        currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.setValueOfPlayingCard("91");
        card = allCards[selectedCard3];
        currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.setValueOfPlayingCard("91");
        card = allCards[selectedCard4];
        currentPlayingCard = (PlayingCard)(card.GetComponent("PlayingCard"));
        currentPlayingCard.setValueOfPlayingCard("91");
        selectedCard1 = -1;
        selectedCard2 = -1;
        selectedCard3 = -1;
        selectedCard4 = -1;
    }
    public virtual void goToMainMenu()
    {
        // Win path: shows the win object, plays the Winner object's AudioSource if both exist,
        // hides the prompt and triggers the chip stack.
        nicelyDone.SetActiveRecursively(true);
        var winnerObject = GameObject.Find("Winner");
        AudioSource myWinner;
        if (winnerObject)
        {
            myWinner = (AudioSource)(winnerObject.GetComponent("AudioSource"));
            if (myWinner)
                myWinner.Play();
        }
        pickACard.SetActiveRecursively(false);
        stack.letItRain2k();
        // Adds 2000 to the Bank value kept in PlayerPrefs; GetInt returns 0 when the key is
        // absent.
        int currentBank = PlayerPrefs.GetInt("Bank");
        currentBank += 2000;
        PlayerPrefs.SetInt("Bank", currentBank);
        countDown.text = "--:--";
        // done stops all further countdown and click handling in Update.
        done = true;
    }
    public virtual void tooBad()
    {
        // Time-out path, reached from Update when countDownTime is no longer positive.
        soClose.SetActiveRecursively(true);
        pickACard.SetActiveRecursively(false);
        countDown.text = "--:--";
        done = true;
    }
    public virtual void togglePause()
    {
        if (!paused)
        {
            paused = true;
            // Example: startTime 700 and now 650 give deltaTime -50; resuming at 680 sets
            // startTime to 730, so 50 seconds remain as before.
            deltaTime = Mathf.Round(Time.time / Time.timeScale) - startTime;
        }
        else
        {
            startTime = (int)(Mathf.Round(Time.time/Time.timeScale)-deltaTime);
            paused = false;
        }
    }
    public virtual void Update()
    {
        // No clicks or countdown until dealing has finished, none while paused, and none once
        // the time-out has been shown.
        if (!ready)
            return;
        if (paused)
            return;
        if (countDownTime > 0)
        {
            if (!done)
            {
                // Remaining whole seconds; once this reaches 0, the next Update calls tooBad.
                countDownTime = (int)(startTime - Mathf.Round(Time.time / Time.timeScale));
                countDown.text = (formattedTime(countDownTime));
            }
        }
        else if (!done)
            tooBad();
        else
            return;
        // No clicks once the game is over, by a win or by the time-out.
        if (done)
            return;
        GameObject localCurrentCard = null;
        PlayingCard currentPlayingCard = null;
        if (Input.GetButtonDown("Fire1"))
        {
            // camera is the Camera on this component's GameObject, so this script must sit on the
            // camera that renders the cards.
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            // Cards are tested in allCards order and the loop breaks at the first hit, so
            // overlapping cards are resolved by index, not by depth.
            for (int p = 0; p < allCards.Length; p++)
            {
                localCurrentCard = allCards[p];
                Collider collider = localCurrentCard.gameObject.collider;
                if (collider)
                {
                    if (collider.bounds.IntersectRay(ray))
                    {
                        string cardChar = deck.Substring(p, 1);
                        // A fourth pick is waiting for HideCards or ResetCards, so further clicks
                        // are ignored.
                        if (selectedCard4 != -1)
                            return;
                        currentPlayingCard = (PlayingCard)(localCurrentCard.GetComponent("PlayingCard"));
                        // The card shows its face before the duplicate checks below, so clicking
                        // an already picked card shows it again but records nothing.
                        currentPlayingCard.setValueOfPlayingCardToChar(deck.Substring(p, 1));
                        if (selectedCard1 == -1)
                        {
                            selectedCard1 = p;
                        }
                        else if (selectedCard2 == -1)
                        {
                            if (selectedCard1 == p)
                                return;
                            selectedCard2 = p;
                        }
                        else if (selectedCard3 == -1)
                        {
                            if (selectedCard1 == p)
                                return;
                            if (selectedCard2 == p)
                                return;
                            selectedCard3 = p;
                        }
                        else if (selectedCard4 == -1)
                        {
                            if (selectedCard1 == p)
                                return;
                            if (selectedCard2 == p)
                                return;
                            if (selectedCard3 == p)
                                return;
                            selectedCard4 = p;
                        }
                        if (selectedCard4 != -1)
                        {
                            // Only x from CharToPlayingCard is compared; for example A, N, a and n
                            // all give 2 and count as a set.
                            if (specialValue(selectedCard2) == specialValue(selectedCard1)
                                && specialValue(selectedCard3) == specialValue(selectedCard2)
                                && specialValue(selectedCard4) == specialValue(selectedCard3))
                                Invoke("HideCards", 2f);
                            else
                                Invoke("ResetCards", 2f);
                        }
                        break;
                    }
                }
            }
        }
    }
    public virtual Vector3 CharToPlayingCard(string c)
    {
        // Letters map case-sensitively to x from 2 to 14 and y from 1 to 4: A to M give y 1, N to
        // Z give y 2, a to m give y 3, and n to z give y 4; any other string gives (0,0).
        Vector3 returnMe = default(Vector3);
        switch (c)
        {
            case "A": returnMe.x = 2; returnMe.y = 1; break;
            case "B": returnMe.x = 3; returnMe.y = 1; break;
            case "C": returnMe.x = 4; returnMe.y = 1; break;
            case "D": returnMe.x = 5; returnMe.y = 1; break;
            case "E": returnMe.x = 6; returnMe.y = 1; break;
            case "F": returnMe.x = 7; returnMe.y = 1; break;
            case "G": returnMe.x = 8; returnMe.y = 1; break;
            case "H": returnMe.x = 9; returnMe.y = 1; break;
            case "I": returnMe.x = 10; returnMe.y = 1; break;
            case "J": returnMe.x = 11; returnMe.y = 1; break;
            case "K": returnMe.x = 12; returnMe.y = 1; break;
            case "L": returnMe.x = 13; returnMe.y = 1; break;
            case "M": returnMe.x = 14; returnMe.y = 1; break;
            case "N": returnMe.x = 2;returnMe.y = 2;break;
            case "O": returnMe.x = 3;returnMe.y = 2;break;
            case "P": returnMe.x = 4;returnMe.y = 2;break;
            case "Q": returnMe.x = 5;returnMe.y = 2;break;
            case "R": returnMe.x = 6;returnMe.y = 2;break;
            case "S": returnMe.x = 7;returnMe.y = 2;break;
            case "T": returnMe.x = 8;returnMe.y = 2;break;
            case "U": returnMe.x = 9;returnMe.y = 2;break;
            case "V": returnMe.x = 10;returnMe.y = 2;break;
            case "W": returnMe.x = 11;returnMe.y = 2;break;
            case "X": returnMe.x = 12;returnMe.y = 2;break;
            case "Y": returnMe.x = 13;returnMe.y = 2;break;
            case "Z": returnMe.x = 14;returnMe.y = 2;break;
            case "a": returnMe.x = 2;returnMe.y = 3;break;
            case "b": returnMe.x = 3;returnMe.y = 3;break;
            case "c": returnMe.x = 4;returnMe.y = 3;break;
            case "d": returnMe.x = 5;returnMe.y = 3;break;
            case "e": returnMe.x = 6;returnMe.y = 3;break;
            case "f": returnMe.x = 7;returnMe.y = 3;break;
            case "g": returnMe.x = 8;returnMe.y = 3;break;
            case "h": returnMe.x = 9;returnMe.y = 3;break;
            case "i": returnMe.x = 10;returnMe.y = 3;break;
            case "j": returnMe.x = 11;returnMe.y = 3;break;
            case "k": returnMe.x = 12;returnMe.y = 3;break;
            case "l": returnMe.x = 13;returnMe.y = 3;break;
            case "m": returnMe.x = 14;returnMe.y = 3;break;
            case "n": returnMe.x = 2;returnMe.y = 4;break;
            case "o": returnMe.x = 3;returnMe.y = 4;break;
            case "p": returnMe.x = 4;returnMe.y = 4;break;
            case "q": returnMe.x = 5;returnMe.y = 4;break;
            case "r": returnMe.x = 6;returnMe.y = 4;break;
            case "s": returnMe.x = 7;returnMe.y = 4;break;
            case "t": returnMe.x = 8;returnMe.y = 4;break;
            case "u": returnMe.x = 9;returnMe.y = 4;break;
            case "v": returnMe.x = 10;returnMe.y = 4;break;
            case "w": returnMe.x = 11;returnMe.y = 4;break;
            case "x": returnMe.x = 12;returnMe.y = 4;break;
            case "y": returnMe.x = 13;returnMe.y = 4;break;
            case "z": returnMe.x = 14;returnMe.y = 4;break;
            default: returnMe.x = 0;returnMe.y = 0;break;
        }
        return returnMe;
    }
    public virtual int specialValue(int cardInt)
    {
        // Substring throws if cardInt is -1 or past the end of deck, so callers must pass a filled
        // selection.
        string cardString = deck.Substring(cardInt, 1);
        return (int)(CharToPlayingCard(cardString)).x;
    }
    public virtual void shuffleAllCards()
    {
        // Three passes each move every character to the front or the back of a new string;
        // Random.Range(0,100) returns 0 to 99, so the front is chosen 49 times in 100. Characters
        // are only reordered, so each x value still occurs four times.
        string newDeck = string.Empty;
        for (int i = 0; i < deck.Length; i++)
            if (Random.Range(0, 100) > 50) newDeck = deck.Substring(i, 1) + newDeck; else newDeck = newDeck + deck.Substring(i, 1);
        deck = newDeck;
        newDeck = string.Empty;
        for (int i = 0; i < deck.Length; i++)
            if (Random.Range(0, 100) > 50) newDeck = deck.Substring(i, 1) + newDeck; else newDeck = newDeck + deck.Substring(i, 1);
        deck = newDeck;
        newDeck = string.Empty;
        for (int i = 0; i < deck.Length; i++)
            if (Random.Range(0, 100) > 50) newDeck = deck.Substring(i, 1) + newDeck; else newDeck = newDeck + deck.Substring(i, 1);
        deck = newDeck;
    }
}
