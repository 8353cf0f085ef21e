using UnityEngine;

/// <summary>
/// Same fading button, but release at once sends togglePause to thingToPause. The receiver is
/// optional.
/// </summary>
public class PauseExtraGame : MonoBehaviour {

	public GameObject thingToPause;
	public Rect originalRect;
	public GUITexture me;
	public float fadedIn = 1;
	public float fadeInDelay;
	bool pressed; // Fire1 went down over the button
	
	// Use this for initialization
	void Start () {
		me = (GUITexture) transform.GetComponent("GUITexture");
		
		if (me) {
			float tempAlpha = 0;
			Color tempColor = me.color;
			tempColor.a = tempAlpha;
			me.color = tempColor;
			// The rect is captured once at start, so every press insets from the same original
			// size and release returns to it.
			originalRect = me.pixelInset;
			
			Invoke("startFadeIn",fadeInDelay);
		}
		
	}
	
	void xMouseDown() {
		if (me)
		me.pixelInset = InsetRect(originalRect,me.pixelInset.width - me.pixelInset.width * 0.9f,me.pixelInset.height - me.pixelInset.height * 0.9f);
	}
	void xMouseUp() {
		if (me) me.pixelInset = originalRect;
		
		goDoIt();
	}
	
	void goDoIt () {
		if (thingToPause)
			thingToPause.SendMessage("togglePause",SendMessageOptions.DontRequireReceiver);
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
			// Alpha rises 0.01 per frame until 0.8 and then jumps to 1. Reaching 1 stops further
			// calls from Update.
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
