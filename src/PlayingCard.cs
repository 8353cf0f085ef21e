using UnityEngine;


/// <summary>
/// Cards are placed in the editor at their dealt position. Start records that pose and then parks
/// the card on the deck, and Update animates between the two.
/// </summary>
[System.Serializable]
public class  PlayingCard : MonoBehaviour {
	
	/// The card's current value 
	public string  cardValue;

	/// Card value, but in number form 
	public int  cardValueNum = 64;

	// Have these early cards turn over at different times.
	public float  timeOffset = 1;

	public float  lastTime;

	/// The deck gameobject.
	public GameObject  theDeck;

	/// The top of the card.
	public GameObject  cardSurface;

	/// Is this card currently visible?
	public int  cardIsActive;

	public Vector3  inUseLocation;
	public Quaternion  inUseRotation;
	// Past animationSteps, so a card parked on the deck by Start stays there until moveForward.
	public float  moving = 11;
	public float  animationSteps = 10;
	public bool  movingForward = true;
	public bool  isFlipping;
	public bool  flipOnWake;
	public float  startY;

	public bool  isSecond;

	public bool  spinOutNow;

	public AudioSource  swisher;
	public GameObject cardShadow;
	public Renderer cardFaceRenderer;
	public Renderer cardBackRenderer;
	public Renderer cardShadowRenderer;
	public AudioSource dealerSwisher;
	
	/// <summary>
	/// Checking the object for missing required references and gathering/'fixing' any references it can
	/// </summary>
	public  virtual  void  Start (){
		// These must be read before the card is moved onto the deck below. Otherwise the dealt
		// pose and the landing height after a flip would be the deck's.
		inUseLocation = transform.position;
		inUseRotation = transform.rotation;
		startY = transform.position.y;

		// The name must match exactly, including its leading space.
		theDeck = GameObject.Find(" Deck");
		transform.position = theDeck.transform.position;
		transform.rotation = theDeck.transform.rotation;

		GameObject dropSound = GameObject.Find("CardDrop");
		if(dropSound)
		swisher = (AudioSource)dropSound.GetComponent("AudioSource");
		
		GameObject dealer = GameObject.Find("DealerSwish");
		if(dealer) dealerSwisher = (AudioSource)dealer.GetComponent("AudioSource");
		
		
		Transform cardFace = transform.Find("CardItself");
		if (cardFace == null)
			 print("Card face is missing. This should not be possible. Is it named 'CardItself'?");
			 
		Transform cardBack = transform.Find("CardBack");
		if (cardBack == null)
			print("Card back is missing. This should not be possible. Is it named 'CardBack'?");
		else
			cardBackRenderer = cardBack.renderer;
			
		Transform cardQuad = transform.Find("Quad");
		if (cardQuad == null) // just means there is no drop shadow to happen on that card
		{}
		else
			cardShadowRenderer = cardQuad.renderer;

		cardSurface = cardFace.gameObject;
		
		
		// A card flagged this way flies out by itself two seconds after Start.
		if(flipOnWake)
		Invoke("moveForward",2);
	}
	
	
	public virtual void  setSecond (){
		isSecond = true;
	}

	/* 
	This was used to convert letters into 
	numbers, because the card objects are keyed off a png file
	based on number id. 
	 */
	
	public virtual string charToNumString ( string charx  ){
		
		// Each result is the decimal character code of the input, e.g. "A" gives "65" and "a"
		// gives "97". "[" gives "91", the discard value, and any other input returns null.
		string s = null;
		switch (charx) {
			
			case "A":
				s = "65";
		break;
			case "B":
				s = "66";
		break;
			case "C":
				s = "67";
		break;
			case "D":
				s = "68";
		break;
			case "E":
				s = "69";
		break;
			case "F":
				s = "70";
		break;
			case "G":
				s = "71";
		break;
			case "H":
				s = "72";
		break;
			case "I":
				s = "73";
		break;
			case "J":
				s = "74";
		break;
			case "K":
				s = "75";
		break;
			case "L":
				s = "76";
		break;
			case "M":
				s = "77";
		break;
			case "N":
				s = "78";
		break;
			case "O":
				s = "79";
		break;
			case "P":
				s = "80";
		break;
			case "Q":
				s = "81";
		break;
			case "R":
				s = "82";
		break;
			case "S":
				s = "83";
		break;
			case "T":
				s = "84";
		break;
			case "U":
				s = "85";
		break;
			case "V":
				s = "86";
		break;
			case "W":
				s = "87";
		break;
			case "X":
				s = "88";
		break;
			case "Y":
				s = "89";
		break;
			case "Z":
				s = "90";
		break;
			case "[":
				s = "91";
		break;
			case "a":
				s = "97";
		break;
			case "b":
				s = "98";
		break;
			case "c":
				s = "99";
		break;
			case "d":
				s = "100";
		break;
			case "e":
				s = "101";
		break;
			case "f":
				s = "102";
		break;
			case "g":
				s = "103";
		break;
			case "h":
				s = "104";
		break;
			case "i":
				s = "105";
		break;
			case "j":
				s = "106";
		break;
			case "k":
				s = "107";
		break;
			case "l":
				s = "108";
		break;
			case "m":
				s = "109";
		break;
			case "n":
				s = "110";
		break;
			case "o":
				s = "111";
		break;
			case "p":
				s = "112";
		break;
			case "q":
				s = "113";
		break;
			case "r":
				s = "114";
		break;
			case "s":
				s = "115";
		break;
			case "t":
				s = "116";
		break;
			case "u":
				s = "117";
		break;
			case "v":
				s = "118";
		break;
			case "w":
				s = "119";
		break;
			case "x":
				s = "120";
		break;
			case "y":
				s = "121";
		break;
			case "z":
				s = "122";
		break;
}

		return s;

		}
		
	/// <summary>
	/// Start the animation of the card flying into its position
	/// </summary>
	public virtual void  moveForward (){
		// Restarting the counter at 0 replays the tween over animationSteps + 1 frames, which is
		// 11 with the default 10.
		moving = 0;
		movingForward = true;
		isFlipping = true;
		// The card's own AudioSource is preferred, and the dealer sound is used only when the card
		// has none.
		AudioSource swisher = (AudioSource)gameObject.GetComponent("AudioSource");
		if(swisher)
		{
			swisher.Play();
			swisher.pitch = Random.Range(0.8f,1.2f);
		}
		else if(dealerSwisher)
		{
			dealerSwisher.pitch = Random.Range(0.8f,1.2f);
			dealerSwisher.Play();
		}
	}
	
	/// <summary>
	/// Start the animation after a delayed amount
	/// </summary>
	public virtual void  moveForwardDelay ( float timer  ){
		Invoke("moveForward",timer);
	}
	
	/// <summary>
	/// Move the card back to the deck
	/// </summary>
	/// <returns>The <see cref="System.Void"/>.</returns>
	public virtual void  moveBack (){
		
		// Don't move the card if it's already in the deck
		if(transform.position == theDeck.transform.position) return;
		// Only the position is tweened back, so the rotation keeps whatever it had.
		moving = 0;
		movingForward = false;

		AudioSource swisher = (AudioSource)gameObject.GetComponent("AudioSource");
		if(swisher){
			swisher.Play();
			swisher.pitch = Random.Range(0.8f,1.2f);
		}
			
		else if(dealerSwisher){
			dealerSwisher.pitch = Random.Range(0.8f,1.2f);
			dealerSwisher.Play();
		}
	}
	
	/// <summary>
	/// Move the card back to the deck
	/// </summary>
	/// <returns>The <see cref="System.Void"/>.</returns>
	public virtual void  moveBackNow (){
		// Jumps without sound and leaves the moving counter as it is.
		transform.position = theDeck.transform.position;
	}
	
	public virtual void  startSpinout (){
		spinOutNow = true;
	}

	
	public virtual void  spinOut (){
		// Only a card marked by setSecond turns, and any other card just clears the flag. Update
		// calls this every frame, so the turn is one degree per frame.
		if(spinOutNow == true)
		if(isSecond){
		Vector3 spinAngles = transform.rotation.eulerAngles;
		spinAngles.y += 1;
		transform.rotation = Quaternion.Euler(spinAngles);
		// From y = 0 this takes 21 frames before clamping to 20. A card already past 20 snaps to
		// 20 on the first frame.
		if(transform.rotation.eulerAngles.y > 20){
			Vector3 stopAngles = transform.rotation.eulerAngles;
			stopAngles.y = 20;
			transform.rotation = Quaternion.Euler(stopAngles);
			spinOutNow = false;
		}
		}
		else
		spinOutNow = false;
	}
	
	public virtual void  scaleUp (){
		// The first growth step comes after 3 seconds, then one every 0.1 seconds.
		InvokeRepeating("scaleUpNow",3,0.1f);
	}
	
	public virtual void  scaleUpNow (){
		transform.localScale = transform.localScale + new Vector3(0.1f,0.1f,0.1f);
		// Each step moves the card one sixth of the way toward the world origin, e.g. x = 6
		// becomes 5.
		transform.position = transform.position - transform.position/6;
		// From scale 1 this stops after about 31 steps. CancelInvoke with no arguments cancels
		// every pending Invoke on this component, including moveForward, startSpinout and spinOut.
		if(transform.localScale.x > 4) {CancelInvoke();}
	}
	
	public virtual void  Update (){
		spinOut(); // just a tweener targeted by startSpinout
		// In motion(startup or fore/back)? Lerp it into position
		// Rotation should be covered as well.
		
if(moving <= animationSteps){

	// With the default 10 steps, moving/animationSteps runs 0, 0.1, up to 1.
	if(movingForward)
	{

		transform.position = Vector3.Lerp(theDeck.transform.position,
		inUseLocation, 
		moving/animationSteps);

		transform.rotation = Quaternion.Slerp(theDeck.transform.rotation, 
		inUseRotation, 
		moving/animationSteps);
	}
	else // Back to the deck
	 transform.position = Vector3.Lerp(theDeck.transform.position,inUseLocation,(animationSteps - moving)/animationSteps);

	// Going back, t runs from 1 down to 0, so the card ends on the deck.
	moving++;
	
	// Snapping to the exact target removes Lerp rounding and sets z to 0, so a later flip starts
	// face down from 0.
	if (moving > animationSteps &&  movingForward){
		transform.position = inUseLocation;
		transform.rotation = inUseRotation;
		Vector3 restAngles = transform.rotation.eulerAngles;
		restAngles.z = 0;
		transform.rotation = Quaternion.Euler(restAngles);
	}
	
}else
	// Not in motion. See if it's flipping around
	if(cardIsActive > 0) { // Back to front card
		// With cardIsActive 8, z steps 24 degrees a frame. At 24, 48 and 72 the card rises 0.4
		// each frame, and from 96 through 192 it sinks 0.4 each frame. That leaves it 0.8 below
		// where it began, which the reset to startY below covers.
		if(transform.rotation.eulerAngles.z < 180){				  	
			// Turn the card over
			Vector3 turnAngles = transform.rotation.eulerAngles;
			turnAngles.z += (3*cardIsActive);
			transform.rotation = Quaternion.Euler(turnAngles);
			
			// Bump the card up in the air while turning it
			Vector3 bumpPosition = transform.position;
			if(transform.rotation.eulerAngles.z < 90){
				bumpPosition.y += (0.05f*cardIsActive);
				}else{
				 bumpPosition.y -= (0.05f*cardIsActive);
				 		}
			transform.position = bumpPosition;
			}
			else{ // Obligatory full 180 degree turn
			// Clamping to exactly 180 removes the overshoot of the last step, e.g. 192 in the
			// example above.
			cardIsActive = 0;
			Vector3 faceUpAngles = transform.rotation.eulerAngles;
			faceUpAngles.z = 180;
			transform.rotation = Quaternion.Euler(faceUpAngles);
			
			Vector3 landPosition = transform.position;
			landPosition.y = startY; // back to original height 
			transform.position = landPosition;
			isFlipping = false;
			}

	} else if(cardIsActive < 0){ // front to back card (like a discarding card)
		// The shadow is shown for the whole discard turn and is hidden at the end only if the card
		// sits on the deck.
		if(cardShadowRenderer != null) cardShadowRenderer.enabled = true;

		if(transform.rotation.eulerAngles.z > 0){
			if(transform.rotation.eulerAngles.z < 200){
			Vector3 discardAngles = transform.rotation.eulerAngles;
			// With cardIsActive -8 the card turns back 4 degrees per frame.
			discardAngles.z += (cardIsActive*0.5f);
			transform.rotation = Quaternion.Euler(discardAngles);
			}
			else{
			// Reached once the read-back angle is 200 or more.
			cardIsActive = 0;
			if(transform.position == theDeck.transform.position){
			// hide this drop shadow here
			if(cardShadowRenderer != null) cardShadowRenderer.enabled = false;
			}
			Vector3 faceDownAngles = transform.rotation.eulerAngles;
			faceDownAngles.z = 0;
			transform.rotation = Quaternion.Euler(faceDownAngles);
			
			cardSurface.renderer.material.mainTexture = (Texture)Resources.Load(cardValue); // Need this here in case of two clients mixing up card values (as in 2 people flip the same card at once)
			isFlipping = false;
			}
		}
	}
	
}

	
	
	/// <summary>
	/// Set the value of this card to a character value.
	/// </summary>
	/// <returns>The <see cref="System.Void"/>.</returns>
	/// <param name="newChar">The character for our new card</param>
	public virtual void  setValueOfPlayingCardToChar ( string newChar  ){
		string newVal;
		
		newVal = charToNumString(newChar);
		// An unchanged value gets no flip, sound or spin. An unlisted character gives null, which
		// also returns here when cardValue is null.
		if(cardValue == newVal) return; // no need to do anything if the value hasn't changed
		
		setValueOfPlayingCard(newVal);
		
		if(swisher)
		 {
			swisher.Play();
			swisher.pitch = Random.Range(0.8f,1.2f);
		}
		
		// Sets the flag for spinOut after one second, but only cards marked by setSecond actually
		// turn.
		Invoke("startSpinout",1); // Kinda a hack, but makes pairs of cards have some visual action occurr
	}

	/// <summary>
	/// Set the value of the card to this new number
	/// Ex: Call with an input of "65" to make this card into a '_A_'
	/// </summary>
	/// <returns>The <see cref="System.Void"/>.</returns>
	/// <param name="newValue">New value.</param>
	public virtual void  setValueOfPlayingCard ( string newValue  ){
		cardValue = newValue;
		
		// Look up the card surface if it hasn't been initialized yet
		if(cardSurface == null)
		{
			// This can run before Start, which is where cardSurface is otherwise assigned.
			Transform tempCardSurface = transform.Find("CardItself");
			cardSurface = tempCardSurface.gameObject;
		}
		
		// The discard value flips the card face down without loading a texture. The face texture
		// is reloaded from cardValue when the turn finishes in Update.
		if(cardValue == "91"){ // Get rid of a card (type [)
			cardIsActive = -8; // Start flip!
			
			}
		else{
			// Flip a card 		
			cardIsActive = 8;  // Start flip!
			// The texture is loaded from Resources by the value string, so "65" needs a resource
			// named 65.
			cardSurface.renderer.material.mainTexture = (Texture)Resources.Load(cardValue);
			 // This calls spinOut once, and that call does nothing unless spinOutNow is already
			 // set.
			 Invoke("spinOut",2);
		}
		

	}
	
	/// <summary>
	/// Chars to playing card.
	/// </summary>
	/// <returns>A Vector3 value of x y, where x and y are SpriteSheet values</returns>
	/// <param name="c">Character</param>
	public virtual  Vector3  CharToPlayingCard ( string c  ){
		// Returns the sprite-sheet column in x and the row in y, and z is always 0. Upper case
		// fills rows 1 and 2 and lower case rows 3 and 4, in columns 2 to 14 (A-M, then N-Z), e.g.
		// "N" gives (2, 2).
		Vector3 newP = new Vector3();
		
		switch (c){
			// letters A-Z
			case "A":
			newP.x = 2;
			newP.y = 1;
			break;
			case "B":
			newP.x = 3;
			newP.y = 1;
			break;
			case "C":
			newP.x = 4;
			newP.y = 1;
			break;
			case "D":
			newP.x = 5;
			newP.y = 1;
			break;
			case "E":
			newP.x = 6;
			newP.y = 1;
			break;
			case "F":
			newP.x = 7;
			newP.y = 1;
			break;
			case "G":
			newP.x = 8;
			newP.y = 1;
			break;
			case "H":
			newP.x = 9;
			newP.y = 1;
			break;
			case "I":
			newP.x = 10;
			newP.y = 1;
			break;
			case "J":
			newP.x = 11;
			newP.y = 1;
			break;
			case "K":
			newP.x = 12;
			newP.y = 1;
			break;
			case "L":
			newP.x = 13;
			newP.y = 1;
			break;
			case "M":
			newP.x = 14;
			newP.y = 1;
			break;
			case "N":
			newP.x = 2;
			newP.y = 2;
			break;
			case "O":
			newP.x = 3;
			newP.y = 2;
			break;
			case "P":
			newP.x = 4;
			newP.y = 2;
			break;
			case "Q":
			newP.x = 5;
			newP.y = 2;
			break;
			case "R":
			newP.x = 6;
			newP.y = 2;
			break;
			case "S":
			newP.x = 7;
			newP.y = 2;
			break;
			case "T":
			newP.x = 8;
			newP.y = 2;
			break;
			case "U":
			newP.x = 9;
			newP.y = 2;
			break;
			case "V":
			newP.x = 10;
			newP.y = 2;
			break;
			case "W":
			newP.x = 11;
			newP.y = 2;
			break;
			case "X":
			newP.x = 12;
			newP.y = 2;
			break;
			case "Y":
			newP.x = 13;
			newP.y = 2;
			break;
			case "Z":
			newP.x = 14;
			newP.y = 2;
			break;
			case "a":
			newP.x = 2;
			newP.y = 3;
			break;
			case "b":
			newP.x = 3;
			newP.y = 3;
			break;
			case "c":
			newP.x = 4;
			newP.y = 3;
			break;
			case "d":
			newP.x = 5;
			newP.y = 3;
			break;
			case "e":
			newP.x = 6;
			newP.y = 3;
			break;
			case "f":
			newP.x = 7;
			newP.y = 3;
			break;
			case "g":
			newP.x = 8;
			newP.y = 3;
			break;
			case "h":
			newP.x = 9;
			newP.y = 3;
			break;
			case "i":
			newP.x = 10;
			newP.y = 3;
			break;
			case "j":
			newP.x = 11;
			newP.y = 3;
			break;
			case "k":
			newP.x = 12;
			newP.y = 3;
			break;
			case "l":
			newP.x = 13;
			newP.y = 3;
			break;
			case "m":
			newP.x = 14;
			newP.y = 3;
			break;
			case "n":
			newP.x = 2;
			newP.y = 4;
			break;
			case "o":
			newP.x = 3;
			newP.y = 4;
			break;
			case "p":
			newP.x = 4;
			newP.y = 4;
			break;
			case "q":
			newP.x = 5;
			newP.y = 4;
			break;
			case "r":
			newP.x = 6;
			newP.y = 4;
			break;
			case "s":
			newP.x = 7;
			newP.y = 4;
			break;
			case "t":
			newP.x = 8;
			newP.y = 4;
			break;
			case "u":
			newP.x = 9;
			newP.y = 4;
			break;
			case "v":
			newP.x = 10;
			newP.y = 4;
			break;
			case "w":
			newP.x = 11;
			newP.y = 4;
			break;
			case "x":
			newP.x = 12;
			newP.y = 4;
			break;
			case "y":
			newP.x = 13;
			newP.y = 4;
			break;
			case "z":
			newP.x = 14;
			newP.y = 4;
			break;
			// Anything unlisted, "[" included, gives (0, 0).
			default:
			newP.x = 0;
			newP.y = 0;
			break;
		}
		return newP;
	}
}
