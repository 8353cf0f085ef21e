/*
 * A GUITexture button that starts invisible, fades in after fadeInDelay and shrinks while pressed.
 * On a release over itself, it toggles the Server's pauseGame flag one second later and shows
 * backdrop only while paused. Update drives it from Fire1 and HitTest, so nothing responds without
 * a GUITexture on this object.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public string myLevelName = "DeerScene";
	public Rect originalRect;
	public GUITexture me;
	public float fadedIn = 1;
	public float fadeInDelay;
	public Server brain;
	public GameObject backdrop;
	bool pressed; // Fire1 went down over the button
	
	// Use this for initialization
	void Start () {
		me = (GUITexture) transform.GetComponent("GUITexture");
		
		// Alpha is zeroed here, but fadedIn stays 1 until startFadeIn runs, so the button stays
		// invisible for fadeInDelay seconds.
		if (me) {
			float tempAlpha = 0;
			Color tempColor = me.color;
			tempColor.a = tempAlpha;
			me.color = tempColor;
			Invoke("startFadeIn",fadeInDelay);
		}
		
		backdrop.SetActiveRecursively(false);
	}
	
	void xMouseDown() {
		if (me) {
			originalRect = me.pixelInset;
			// Shrinks the inset to 90% about its centre: a 200×100 inset loses 20×10, and x and y
			// move by 10 and 5.
			me.pixelInset = InsetRect(originalRect,me.pixelInset.width - me.pixelInset.width * 0.9f,me.pixelInset.height - me.pixelInset.height * 0.9f);
		}
	}
	void xMouseUp() {
		if (me) me.pixelInset = originalRect;
		
		Invoke("goDoIt",1);
	}
	
	void goDoIt() {
		
		brain.pauseGame = !brain.pauseGame;
		backdrop.SetActiveRecursively(brain.pauseGame);
	}
	
	Rect InsetRect(Rect r, float amountX, float amountY) {
			r.x += amountX / 2;
			r.y += amountY / 2;
			r.width -= amountX;
			r.height -= amountY;
			return r;
		 }
	
	void startFadeIn () {
		fadedIn = 0;
	}
	
	void fadeIn () {
		if (fadedIn != 1)
		{
		// From 0, alpha rises by 0.01 per frame, reaching 0.8 after about 80 frames; it then jumps
		// to 1, which stops the fade.
		if (fadedIn < 0.8f)
			fadedIn += 0.01f;
			else fadedIn = 1;
		float alphaValue = fadedIn;
		Color c = me.color;
		c.a = alphaValue;
		me.color = c;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (me) {
			if (fadedIn != 1)
				fadeIn();
			if ( Input.GetButtonDown("Fire1") && me.HitTest( Input.mousePosition ) ){
					pressed = true;
					xMouseDown();
				}
			// A release counts only when it ends a press on the button; off it, it only restores the size.
			if ( Input.GetButtonUp("Fire1") && pressed )
				{
					pressed = false;
					if ( me.HitTest( Input.mousePosition ) ) xMouseUp(); else me.pixelInset = originalRect;
				}
		}
	}
}
