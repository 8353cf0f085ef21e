using System;

/// <summary>
/// On a release over this texture that ends a press on it, clears the command text and resets the tint of every
/// "Respawn"-tagged square.
/// </summary>
[Serializable]
public class ResetGUIObjectClick : UnityEngine.MonoBehaviour{
	public UnityEngine.GUIText myLabel;
	public UnityEngine.GameObject commandString;
	public UnityEngine.GUIText commandStringText;
	public UnityEngine.GUITexture me;
	bool pressed; // Fire1 went down over the texture
	/// <summary>
	/// A "CommandString" object with a GUIText must exist or Start throws.
	/// </summary>
	public virtual void Start() {
		this.me = ((UnityEngine.GUITexture)(this.transform.GetComponent( "GUITexture" )));
		this.commandString = UnityEngine.GameObject.Find( "CommandString" );
		this.commandStringText = ((UnityEngine.GUIText)(this.commandString.GetComponent( "GUIText" )));
	}
	public virtual void Update() {
		if (this.me && UnityEngine.Input.GetButtonDown( "Fire1" )  && this.me.HitTest(UnityEngine.Input.mousePosition)) this.pressed = true;
		// Only a release that ends a press on the texture counts.
		if (this.me && UnityEngine.Input.GetButtonUp( "Fire1" ) && this.pressed && this.me.HitTest(UnityEngine.Input.mousePosition))  {
			this.OnMouseUp();
		}
		if (UnityEngine.Input.GetButtonUp( "Fire1" )) this.pressed = false;
	}
	public virtual void OnMouseUp() {
		UnityEngine.MonoBehaviour.print(this.gameObject.name);
		this.commandStringText.text = string.Empty;
		UnityEngine.GameObject[] respawns = null;
		// Every object tagged "Respawn" must carry a GUITexture. Each one is set to mid grey at
		// full alpha.
		respawns = UnityEngine.GameObject.FindGameObjectsWithTag( "Respawn" );
		for (int ii = 0;ii < respawns.Length; ii++) {
			UnityEngine.GameObject aSquare = respawns[ii];
			UnityEngine.GUITexture gt = ((UnityEngine.GUITexture)(aSquare.GetComponent( "GUITexture" )));
			gt.color = new UnityEngine.Color(0.5f, 0.5f, 0.5f, 1);
		}
	}
	/// <summary>
	/// Accepts only plain decimal text for codes 65 to 122, except 92. "65" gives "A", while "065",
	/// "+65" or "123" give "0" and log an error.
	/// </summary>
	public virtual string numToChar(string num) {
		string myChar = null;
		int code = 0;
		if (int.TryParse(num, out code) && code.ToString() == num && code >= 65 && code <= 122 && code != 92) {
			myChar = ((char)(code)).ToString();
		} else {
			myChar = "0";
			UnityEngine.MonoBehaviour.print("Error says num is " + num);
		}
		return myChar;
	}
	public virtual void Main() {
	}
}
