using UnityEngine;

[System.Serializable]
public class ScoreGUIObjectClick : MonoBehaviour
{

public GUIText myLabel;
public GameObject commandString;
public GUIText commandStringText;
public GameObject scoreString;
public GUIText scoreStringText;
public NewCardScoring cardScoreThing;

	// Use this for initialization
	public void Start () {
		commandString = GameObject.Find("CommandString");
		commandStringText = (GUIText) commandString.GetComponent("GUIText");
		scoreString = GameObject.Find("ScoreString");
		scoreStringText = (GUIText) scoreString.GetComponent("GUIText");
	}

	public void OnMouseUp() {
		var command = commandStringText.text;
		var i= 0;
		// Pads the command with "-" to at least seven characters before scoring.
		for (i=0; i<7 ; i++ ) {
			if (command.Length<7)
				command += "-";
		}
		var score = cardScoreThing.cardscore(command);
		// The score is the character code of the score string's first character, the class letter.
		var scoreValue = System.Convert.ToInt32(score.Substring(0,1)[0]);
		print("Score is "+scoreValue);
		scoreStringText.text = score;
	}
}
