/*
 * Shows one card image on a GUITexture. A one-letter card code becomes the decimal character code
 * of that letter, and that number string names the texture loaded from Resources. "[" gives "91",
 * which marks the card inactive instead of loading an image. Start must cache the GUITexture
 * before any value is set.
 */
using System;
using UnityEngine;

[Serializable]
public class VisiblePocketCard : MonoBehaviour {
	public string cardValue;
	public int cardValueNum;
	public float timeOffset;
	public float lastTime;
	public GameObject theDeck;
	public int cardIsActive;
	public Vector3 inUseLocation;
	public Quaternion inUseRotation;
	public float moving;
	public float animationSteps;
	public bool movingForward;
	public GUITexture myGUITexture;
	void Start() {
		myGUITexture = ((GUITexture)gameObject.GetComponent("GUITexture"));
	}
	public VisiblePocketCard () {
		cardValueNum = 64;
		timeOffset = 1.0f;
		moving = 10f;
		animationSteps = 10f;
		movingForward = true;
	}
	/// <summary>
	/// Each letter maps to its character code in decimal, so "A" gives "65" and "a" gives "97". Any
	/// other input, including digits, an empty string or null, leaves output null.
	/// </summary>
	public virtual string charToNumString(string charx) {
string output = null;
switch (charx) {
	case "A":
		output = "65";
		break;
	case "B":
		output = "66";
		break;
	case "C":
		output = "67";
		break;
	case "D":
		output = "68";
		break;
	case "E":
		output = "69";
		break;
	case "F":
		output = "70";
		break;
	case "G":
		output = "71";
		break;
	case "H":
		output = "72";
		break;
	case "I":
		output = "73";
		break;
	case "J":
		output = "74";
		break;
	case "K":
		output = "75";
		break;
	case "L":
		output = "76";
		break;
	case "M":
		output = "77";
		break;
	case "N":
		output = "78";
		break;
	case "O":
		output = "79";
		break;
	case "P":
		output = "80";
		break;
	case "Q":
		output = "81";
		break;
	case "R":
		output = "82";
		break;
	case "S":
		output = "83";
		break;
	case "T":
		output = "84";
		break;
	case "U":
		output = "85";
		break;
	case "V":
		output = "86";
		break;
	case "W":
		output = "87";
		break;
	case "X":
		output = "88";
		break;
	case "Y":
		output = "89";
		break;
	case "Z":
		output = "90";
		break;
	case "[":
		output = "91";
		break;
	case "a":
		output = "97";
		break;
	case "b":
		output = "98";
		break;
	case "c":
		output = "99";
		break;
	case "d":
		output = "100";
		break;
	case "e":
		output = "101";
		break;
	case "f":
		output = "102";
		break;
	case "g":
		output = "103";
		break;
	case "h":
		output = "104";
		break;
	case "i":
		output = "105";
		break;
	case "j":
		output = "106";
		break;
	case "k":
		output = "107";
		break;
	case "l":
		output = "108";
		break;
	case "m":
		output = "109";
		break;
	case "n":
		output = "110";
		break;
	case "o":
		output = "111";
		break;
	case "p":
		output = "112";
		break;
	case "q":
		output = "113";
		break;
	case "r":
		output = "114";
		break;
	case "s":
		output = "115";
		break;
	case "t":
		output = "116";
		break;
	case "u":
		output = "117";
		break;
	case "v":
		output = "118";
		break;
	case "w":
		output = "119";
		break;
	case "x":
		output = "120";
		break;
	case "y":
		output = "121";
		break;
	case "z":
		output = "122";
		break;
}
		return output;
	}
	public virtual void setValueOfPlayingCardToChar(string newChar) {
string stringNum = charToNumString(newChar);
setValueOfPlayingCard(stringNum);
	}

    public virtual void setValueOfPlayingCard(string newValue) {
cardValue = newValue;
// "91" sets cardIsActive to -1 and leaves the current texture shown. Every other value, null
// included, sets it to 1 and loads the texture named by that string, such as "97" for "a".
if (cardValue == "91") {
cardIsActive = -1;
}
else {
cardIsActive = 1;
myGUITexture.texture = ((Texture)Resources.Load(cardValue));
}
	}
}
