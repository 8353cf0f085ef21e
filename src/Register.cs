/*
 * Draws a registration prompt near the bottom centre of the screen on each GUI pass. Pressing
 * Register with text that exactly matches the literal below stores Registered = 1 in PlayerPrefs
 * and loads mainMenuName.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;

[Serializable]
public class Register : UnityEngine.MonoBehaviour{
	public string stringToEdit = string.Empty;
	public string mainMenuName = "AllTablesPCMac";
	public virtual void OnGUI() {
		UnityEngine.GUI.Label( new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2), (float)((UnityEngine.Screen.height) - 90), (float)(200), (float)(50)), "Enter your registration code here:" );
		this.stringToEdit = UnityEngine.GUI.TextArea( new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2), (float)((UnityEngine.Screen.height) - 70), (float)(200), (float)(30)), (string)(((string)(this.stringToEdit))), (int)(200));
		// The button is the left operand, so it is drawn on every pass before the text comparison
		// runs.
		if (((bool)(((bool)(UnityEngine.GUI.Button( new UnityEngine.Rect((float)((UnityEngine.Screen.width / 2) + 210), (float)((UnityEngine.Screen.height) - 69), (float)(100), (float)(28)), "Register" ))) && ((bool)(((string)(this.stringToEdit)) == ((string)("XXXX-XXXX-XXXX-XXXX"))))))) {
			UnityEngine.PlayerPrefs.SetInt( "Registered", (int)(1) );
			UnityEngine.Application.LoadLevel( this.mainMenuName );
		}
	}
	public new virtual void Main() {
	}
}
