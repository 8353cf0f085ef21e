/*
 * Runs a GUITexture button that resumes a saved game. It removes itself when PlayerPrefs
 * gameInProgress is 0; otherwise it fades in after fadeInDelay, shrinks while pressed and, one
 * second after a release over it, loads myLevelName. Update runs the fade and turns Fire1 input
 * into OnMouseDown and OnMouseUp calls.
 */
using System;

[Serializable]
public class RejoinLevel : UnityEngine.MonoBehaviour{
	public string myLevelName = "Table4";
	public UnityEngine.Rect originalRect;
	public UnityEngine.GUITexture me;
	public float fadedIn = 1;
	public float fadeInDelay;
	public string tableName = string.Empty;
	public string tableCover = string.Empty;
	public int tableBanks;
	public string tableSong = string.Empty;
	public int smallBet = 5;
	public int bigBet = 10;
	public int bonus = 5000;
	public int StartingBalance = 500;
	public int EndingBalance = 500;
	public int levelToLoad = -1;
	bool pressed; // Fire1 went down over the button
	public virtual void Start() {
		this.me = ((UnityEngine.GUITexture)(this.transform.GetComponent( "GUITexture" )));
		if (this.me) {
			int aColor = 0;
			UnityEngine.Color c = this.me.color;
			c.a = aColor;
			this.me.color = c;
			this.originalRect = this.me.pixelInset;
			int gameInProgress = UnityEngine.PlayerPrefs.GetInt( "gameInProgress", 0 );
			// The destroy only happens when a GUITexture was found; an object without one stays
			// but does nothing in Update.
			if (gameInProgress == 0) {
				UnityEngine.Object.Destroy( this.gameObject, 0 );
			} else {
				this.Invoke( "startFadeIn", this.fadeInDelay );
			}
		}
	}
	public virtual void OnMouseDown() {
		this.pressed = true;
		if (this.me) {
			// Shrinks from the size recorded at Start, so a repeated press cannot shrink it further.
			this.me.pixelInset = this.InsetRect(this.originalRect, this.me.pixelInset.width - this.me.pixelInset.width * 0.9f, this.me.pixelInset.height - this.me.pixelInset.height * 0.9f);
		}
	}
	public virtual UnityEngine.Rect InsetRect(UnityEngine.Rect r, float amountX, float amountY) {
		r.x += amountX / 2f;
		r.y += amountY / 2f;
		r.width -= amountX;
		r.height -= amountY;
		return r;
	}
	public virtual void startFadeIn() {
		this.fadedIn = 0;
	}
	public virtual void fadeIn() {
		if (this.fadedIn != 1f) {
			// Alpha rises by 0.01 per frame up to 0.8, then goes straight to 1, so the fade check
			// in Update stops.
			if (this.fadedIn < 0.8f) {
				this.fadedIn = this.fadedIn + 0.01f;
			} else {
				this.fadedIn = 1f;
			}
			float aColor = this.fadedIn;
			UnityEngine.Color c = this.me.color;
			c.a = aColor;
			this.me.color = c;
		}
	}
	public virtual void OnMouseUp() {
		if (this.me) {
			this.me.pixelInset = this.originalRect;
		}
		// The size is restored at once, while the level load waits one second through Invoke.
		this.Invoke( "goDoIt", 1 );
	}
	public virtual void Update() {
		if (this.me) {
			if (this.fadedIn != 1f) {
				this.fadeIn();
			}
			// OnMouseDown and OnMouseUp are driven from here by Fire1 presses that hit the texture
			// and by releases over it that end such a press.
			if (UnityEngine.Input.GetButtonDown( "Fire1" ) && this.me.HitTest(UnityEngine.Input.mousePosition))  {
				this.OnMouseDown();
			}
			if (UnityEngine.Input.GetButtonUp( "Fire1" ) && this.pressed && this.me.HitTest(UnityEngine.Input.mousePosition))  {
				this.OnMouseUp();
			}
			// The flag is cleared after the release check, so that check still sees the press.
			if (UnityEngine.Input.GetButtonUp( "Fire1" )) this.pressed = false;
		}
	}
	public virtual void goDoIt() {
		int gameInProgress = UnityEngine.PlayerPrefs.GetInt( "gameInProgress", 0 );
		UnityEngine.MonoBehaviour.print("loading game in progress now. It says it is... " + gameInProgress);
		UnityEngine.Application.LoadLevel( this.myLevelName );
	}
	public virtual void Main() {
	}
}
