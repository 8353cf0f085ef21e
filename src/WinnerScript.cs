/*
 * After pauseTime, adds the stored bank as chips to the ChipStack on the object named " Deck".
 * DealCards and HideCard each step through allCards one card per call, moving each card forward or
 * back. whichCard is the cursor both steps share, and it wraps to 0 after deck.Length calls. At
 * that point CancelInvoke stops every pending Invoke on this component. allCards needs at least
 * deck.Length entries.
 */
using System;
using UnityEngine;
 
[Serializable]
public class WinnerScript : MonoBehaviour {
    public GameObject cardProxy;
	public Vector3 offset;
	public string deck;
    public int whichCard;
	public int selectedCard;
	public GameObject[] allCards;
    public GameObject cheatCardTitle;
    public GameObject pickACard;
    public GameObject nicelyDone ;
    public GameObject returnToMainMenu ;
	public bool done;
	public bool ready;
    public GameObject loserGraphics;
    public GameObject chipStackObject;
    public float pauseTime;

    public WinnerScript()
    {
        // 52 letters, with each card code used once.
        deck = "AzByCxDwEvFuGtHsIrJqKpLoMnNmOlPkQjRiShTgUfVeWdXcYbZa";
        // -1 matches no index, so while it holds, HideCard moves every card back.
        selectedCard = -1;
    }

    void Start()
    {
        loserGraphics.SetActive(false);
        Invoke("startPouring",pauseTime);
    }
	public virtual void DealCards() //deal cards one at a time
	{
        var thisCard = allCards[whichCard];
        var playingCard = (PlayingCard) thisCard.GetComponent("PlayingCard");
        playingCard.moveForward();
        whichCard++;

        if (whichCard >= deck.Length) 
		{
			whichCard = 0;
			ready = true;
            CancelInvoke();
		}
	}
    public virtual void HideCard()
    {
        var thisCard = allCards[whichCard];
        var playingCard = (PlayingCard) thisCard.GetComponent("PlayingCard");
        if (whichCard != selectedCard)
		{
			playingCard.moveBack();
		}
        whichCard++;

        if (whichCard >= deck.Length) 
		{
			whichCard = 0;
            CancelInvoke();
		}

    }
    public virtual void goToMainMenu()
    {
        nicelyDone.SetActive(true);
        returnToMainMenu.SetActive(true);
        pickACard.SetActive(false);
        done = true;
    }
	public virtual void startPouring()
	{
        
		// ready is shared with DealCards, so once either has set it, this call does nothing. A
		// bank of 0 or less adds no chips.
		if (!ready)
		{
            chipStackObject = GameObject.Find(" Deck");
            var chipStack = (ChipStack) chipStackObject.GetComponent("ChipStack");
            var thePlayersBank = PlayerPrefs.GetInt("Bank", 500);
            if (thePlayersBank > 0)
            {
                chipStack.addChips(thePlayersBank, false);
            }
			ready = true;
		}
	}
	
	public virtual void shuffleAllCards()
	{
		var newDeck = String.Empty;
        var i = 0;
		for ( i=0; i<deck.Length; i++ )
		{
			// Range(0,100) with ints returns 0 to 99, so each letter goes to the front with a
			// chance of 49 in 100 and to the back otherwise. Only the order of the letters
			// changes, and the pass runs three times.
			if (UnityEngine.Random.Range(0,100) > 50)
			{
				newDeck = deck.Substring(i,1)+newDeck;
			} else
			{
				newDeck = newDeck+deck.Substring(i,1);
			}

		}
		deck=newDeck;
		newDeck=String.Empty;
		for ( i=0; i<deck.Length; i++ )
		{
			if (UnityEngine.Random.Range(0,100) > 50)
			{
				newDeck = deck.Substring(i,1)+newDeck;
			} else
			{
				newDeck = newDeck+deck.Substring(i,1);
			}
		}
		deck=newDeck;
		newDeck=String.Empty;
		for ( i=0; i<deck.Length; i++ )
		{
			if (UnityEngine.Random.Range(0,100) > 50)
			{
				newDeck = deck.Substring(i,1)+newDeck;
			} else
			{
				newDeck = newDeck+deck.Substring(i,1);
			}
		}
		deck=newDeck;
	}
}
