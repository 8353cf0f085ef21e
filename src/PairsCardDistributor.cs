/*
 * Runs a timed pair-matching round over the scene's objects tagged "Card". Start shuffles the deck
 * string; DealCards then moves one card forward every 0.2 s and, once all are out, starts a
 * 300-second clock. Card i always shows deck character i, so the tag search must find at least as
 * many cards as the deck has characters. In Update a click reveals a card, and a second card is
 * compared with the first by specialValue. Two seconds later HideCards moves a matched pair back,
 * or ResetCards resets both. Matching every pair adds 500 to the "Bank" preference; running out of
 * time ends the round through tooBad.
 */
using UnityEngine;

public class PairsCardDistributor : MonoBehaviour {
	
	public GameObject cardProxy;
	public Vector3 offset;
	
	/// <summary>
	/// Fifty-two characters, each upper-case and each lower-case letter once. The position of a
	/// character is the index of the card that shows it.
	/// </summary>
	public string deck = "AzByCxDwEvFuGtHsIrJqKpLoMnNmOlPkQjRiShTgUfVeWdXcYbZa";
	
	public int whichCard = 0;
	
	/// <summary>
	/// Indices into allCards and deck of the first and second picked card, or -1 when there is
	/// none. While both are set, clicks are ignored.
	/// </summary>
	public int selectedCard1 = -1;
	public int selectedCard2 = -1;
	public GameObject[] allCards;
	public string currentCard;
	/// <summary>
	/// Starts above zero, so the first frame after dealing passes the countDownTime &gt; 0 check
	/// before Update recomputes the value from startTime.
	/// </summary>
	public int countDownTime =59;
	public GUIText countDown;
	
	public GameObject pickACard;
	public GameObject nicelyDone;
	public GameObject soClose;
	public GameObject returnToMainMenu;
	public bool done;
	public bool ready;
	public int pairs;
	/// <summary>
	/// The moment, in Time.time / Time.timeScale seconds, at which the clock reaches zero;
	/// togglePause shifts it so paused time is not counted.
	/// </summary>
	public int startTime;
	public ChipStack stack;
	/// <summary>
	/// While paused, holds the pause moment minus startTime, which is negative while time remains.
	/// </summary>
	public float deltaTime;
	public bool paused;
	
	// Use this for initialization
	void Start () {
		//USE CHARS FOR VALUES OF PLAYING CARDS. nice.
		
			done = false;
			pairs = 0;
			ready = false;
			shuffleAllCards();
			allCards = GameObject.FindGameObjectsWithTag("Card");
			// First deal comes one second in, then one card every 0.2 s, so the 52nd card goes out
			// at 1 + 51 × 0.2 = 11.2 s.
			InvokeRepeating("DealCards",1,0.2f);
			selectedCard2 = -1;
			selectedCard1 = -1;
			
			nicelyDone.SetActiveRecursively(false);
			soClose.SetActiveRecursively(false);
		
	}
	
	/// <summary>
	/// secondz / 60 is integer division, so Mathf.Round changes nothing. The fixed leading "0"
	/// gives two-digit minutes below 600 seconds: 125 gives "02:05" and 300 gives "05:00".
	/// </summary>
	string formattedTime(int secondz) {
		string s = null;
		int mins = (int)Mathf.Round(secondz/60);
		int seconds = secondz - mins * 60;
		
		if (seconds < 10) {
			s = "0" + mins + ":0" + seconds;
		}
		else {
			s = "0" + mins + ":" + seconds;
		}
		return s;
	}
	
	void DealCards () {
		//deal all of the cards from the deck
		GameObject card = allCards[whichCard];
		PlayingCard pc = (PlayingCard) card.GetComponent("PlayingCard");
		pc.moveForward();
		whichCard += 1;
		// After the last deck position, this stops the repeating call and sets the clock 300
		// seconds ahead, so the display starts at about "05:00".
		if ( whichCard >= deck.Length)
		{
		 whichCard = 0;
		 ready = true;
		 startTime = 300 + (int)Mathf.Round(Time.time / Time.timeScale);
		 countDownTime = 59;
		 CancelInvoke();
		}
	}
	/// <summary>
	/// Runs two seconds after a match; clearing both selections reopens input. Each x value from
	/// CharToPlayingCard belongs to four letters, so the deck holds 52 / 2 = 26 pairs, and the 26th
	/// match (pairs &gt; 25) wins.
	/// </summary>
	void HideCards () {
		GameObject card = allCards[selectedCard1];
		PlayingCard pc = (PlayingCard) card.GetComponent("PlayingCard");
		pc.moveBack();
		card = allCards[selectedCard2];
		pc = (PlayingCard) card.GetComponent("PlayingCard");
		pc.moveBack();
		
		pairs += 1;
		selectedCard1 = -1;
		selectedCard2 = -1;
		
		if (pairs > 25)
			goToMainMenu();
	}
	/// <summary>
	/// Runs two seconds after a mismatch, giving each picked card the value "91" through
	/// PlayingCard. It then frees both selections, so the next click starts a new pair.
	/// </summary>
	void ResetCards () {
		if (selectedCard1 != -1)
		{
			GameObject card = allCards[selectedCard1];
			PlayingCard pc = (PlayingCard) card.GetComponent("PlayingCard");
			pc.setValueOfPlayingCard("91");
		}
		if (selectedCard2 != -1)
		{
			GameObject card = allCards[selectedCard2];
			PlayingCard pc = (PlayingCard) card.GetComponent("PlayingCard");
			pc.setValueOfPlayingCard("91");
		}
		selectedCard1 = -1;
		selectedCard2 = -1;
	}
	
	/// <summary>
	/// Win path. Shows nicelyDone, plays the AudioSource on an object named "Winner" if there is
	/// one, starts the ChipStack shower and adds 500 to "Bank". GetInt yields 0 when that key is
	/// absent. Setting done freezes the clock and blocks clicks.
	/// </summary>
	void goToMainMenu() {
		
		//do the chip shower
		nicelyDone.SetActiveRecursively(true);
		GameObject go = GameObject.Find("Winner");
		if (go) {
			AudioSource winnerSound = (AudioSource) go.GetComponent("AudioSource");
			if (winnerSound)
			winnerSound.Play();
		}
		
		pickACard.SetActiveRecursively(false);
		stack.letItRain();
		
		int bank = PlayerPrefs.GetInt("Bank");
			bank += 500;
			PlayerPrefs.SetInt("Bank", bank);
		
		countDown.text = "--:--";
		done = true;
	}
	
	/// <summary>
	/// Time-out path: shows soClose, hides pickACard and sets done, with no payout.
	/// </summary>
	void tooBad() {
		soClose.SetActiveRecursively(true);
		pickACard.SetActiveRecursively(false);
		countDown.text = "--:--";
		done = true;
	}
	
	/// <summary>
	/// PauseExtraGame sends "togglePause" by name. Pausing stores the offset from startTime, and
	/// resuming rebuilds startTime from it, so the remaining time is kept. With startTime 400, a
	/// pause at 250 gives deltaTime -150; resuming at 280 gives startTime 430, still 150 s left.
	/// </summary>
	void togglePause() {
		if (!paused)
		{
			paused = true;
			deltaTime = Mathf.Round(Time.time / Time.timeScale) - startTime;
		}
		else {
			startTime = (int)(Mathf.Round(Time.time / Time.timeScale) - deltaTime);
			paused = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (ready)
		{
			// While paused, neither the clock nor clicks are handled.
			if (!paused)
			{
				if (countDownTime > 0)
				{
					if (!done)
					{
						countDownTime = startTime - (int)Mathf.Round(Time.time / Time.timeScale);
						countDown.text = formattedTime(countDownTime);
					}
				}
				else {
					if (!done) {
						tooBad();
					}
					else {
						return;
					}
				}
				// No clicks once the game is over, by a win or by the time-out.
				if (done)
					return;
				
				GameObject hitObject = null;
				
				PlayingCard pc = null;
				
				if (Input.GetButtonDown("Fire1") )
				{
					Ray ray = this.camera.ScreenPointToRay( Input.mousePosition );
					// Tests each card's collider bounds against the ray, not a physics raycast, in
					// allCards order; the first card whose box the ray crosses takes the click.
					for ( var i = 0; i < allCards.Length; i++ )
					{
						hitObject = allCards[i];
						
						Collider hitCollider = hitObject.gameObject.collider;
						
						if (hitCollider)
						{
							if (hitCollider.bounds.IntersectRay(ray))
							{
								string chr = deck.Substring(i,1);
								// Two cards are already picked and waiting for HideCards or
								// ResetCards, so this click is dropped.
								if (selectedCard2 != -1)
									return;
								
								pc = (PlayingCard) hitObject.GetComponent("PlayingCard");
								pc.setValueOfPlayingCardToChar(deck.Substring(i,1));
								
								if (selectedCard1 == -1)
									selectedCard1 = i;
								else if (selectedCard2 == -1)
								{
									// Clicking the first card again does not count as the second
									// pick.
									if (selectedCard1 == i)
										return;
									selectedCard2 = i;
								}
								
								// Only the x values are compared: "A" and "n" both give 2 and
								// match, while "A" and "B" give 2 and 3 and do not.
								if (selectedCard2 != -1) {
									if (specialValue(selectedCard2) == (specialValue(selectedCard1))) {
										Invoke("HideCards",2);
									}
									else Invoke("ResetCards",2);
								}
								break;
							}
						}
					}
				}
			}
		}
	}	
	
	/// <summary>
	/// Upper-case A–M give x 2–14 with y 1, and N–Z give x 2–14 with y 2. Lower-case a–m and n–z
	/// give the same x with y 3 and 4. z is always 0, and any other string gives the zero vector.
	/// </summary>
	Vector3 CharToPlayingCard (string c) {
		Vector3 ret_vec3;
		switch (c)
		{
			case "A":
				ret_vec3.x = 2;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "B":
				ret_vec3.x = 3;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "C":
				ret_vec3.x = 4;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "D":
				ret_vec3.x = 5;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "E":
				ret_vec3.x = 6;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "F":
				ret_vec3.x = 7;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "G":
				ret_vec3.x = 8;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "H":
				ret_vec3.x = 9;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "I":
				ret_vec3.x = 10;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "J":
				ret_vec3.x = 11;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "K":
				ret_vec3.x = 12;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "L":
				ret_vec3.x = 13;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "M":
				ret_vec3.x = 14;
				ret_vec3.y = 1;
				ret_vec3.z = 0;
				break;
			case "N":
				ret_vec3.x = 2;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "O":
				ret_vec3.x = 3;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "P":
				ret_vec3.x = 4;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "Q":
				ret_vec3.x = 5;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "R":
				ret_vec3.x = 6;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "S":
				ret_vec3.x = 7;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "T":
				ret_vec3.x = 8;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "U":
				ret_vec3.x = 9;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "V":
				ret_vec3.x = 10;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "W":
				ret_vec3.x = 11;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "X":
				ret_vec3.x = 12;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "Y":
				ret_vec3.x = 13;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			case "Z":
				ret_vec3.x = 14;
				ret_vec3.y = 2;
				ret_vec3.z = 0;
				break;
			
			case "a":
				ret_vec3.x = 2;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "b":
				ret_vec3.x = 3;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "c":
				ret_vec3.x = 4;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "d":
				ret_vec3.x = 5;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "e":
				ret_vec3.x = 6;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "f":
				ret_vec3.x = 7;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "g":
				ret_vec3.x = 8;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "h":
				ret_vec3.x = 9;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "i":
				ret_vec3.x = 10;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "j":
				ret_vec3.x = 11;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "k":
				ret_vec3.x = 12;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "l":
				ret_vec3.x = 13;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "m":
				ret_vec3.x = 14;
				ret_vec3.y = 3;
				ret_vec3.z = 0;
				break;
			case "n":
				ret_vec3.x = 2;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "o":
				ret_vec3.x = 3;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "p":
				ret_vec3.x = 4;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "q":
				ret_vec3.x = 5;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "r":
				ret_vec3.x = 6;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "s":
				ret_vec3.x = 7;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "t":
				ret_vec3.x = 8;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "u":
				ret_vec3.x = 9;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "v":
				ret_vec3.x = 10;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "w":
				ret_vec3.x = 11;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "x":
				ret_vec3.x = 12;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "y":
				ret_vec3.x = 13;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
			case "z":
				ret_vec3.x = 14;
				ret_vec3.y = 4;
				ret_vec3.z = 0;
				break;
				
				default: 
					ret_vec3.x = 0;
				ret_vec3.y = 0;
				ret_vec3.z = 0;
				break;
		}
		return ret_vec3;
	}
	
	/// <summary>
	/// Returns only the x of the card's character, so y plays no part in matching.
	/// </summary>
	int specialValue (int cardInt) {
		string x = deck.Substring(cardInt,1);
		
		Vector3 vec = CharToPlayingCard(x);
		
		return (int)vec.x;
	}
	
	/// <summary>
	/// Three passes each rebuild the string by putting every character in turn at the front or the
	/// back. Random.Range(0,100) yields 0–99, and front wins on values above 50, 49 of the 100
	/// outcomes. Only the order changes. For example, "ABC" placed front, back, front becomes "A",
	/// then "AB", then "CAB".
	/// </summary>
	void shuffleAllCards () {
		string newDeck = string.Empty;
		
		for (var i = 0; i < deck.Length; i++)
		{
			if (Random.Range(0,100) > 50) {
				newDeck = deck.Substring(i,1) + newDeck;
			}
			else {
				newDeck += deck.Substring(i,1);
			}
		}
		deck = newDeck;
		
		newDeck = string.Empty;
		
		for (var i = 0; i < deck.Length; i++)
		{
			if (Random.Range(0,100) > 50) {
				newDeck = deck.Substring(i,1) + newDeck;
			}
			else {
				newDeck += deck.Substring(i,1);
			}
		}
		deck = newDeck;
		
		newDeck = string.Empty;
		
		for (var i = 0; i < deck.Length; i++)
		{
			if (Random.Range(0,100) > 50) {
				newDeck = deck.Substring(i,1) + newDeck;
			}
			else {
				newDeck += deck.Substring(i,1);
			}
		}
		deck = newDeck;
		
	}
}
