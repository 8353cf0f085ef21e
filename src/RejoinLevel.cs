using System;
using Boo.Lang.Runtime;
using Boo.Lang;

/// <summary>
/// Button that reloads the table when a saved game is flagged in PlayerPrefs.
/// </summary>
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
	public new virtual void Start() {
		this.me = ((UnityEngine.GUITexture)(((UnityEngine.Component)(((UnityEngine.Component)(this)).transform)).GetComponent( "GUITexture" )));
		if (((bool)(this.me))) {
			int aColor = ((int)(0));
			UnityEngine.Color c = this.me.color;
			float aColor_el;
			c.a = aColor_el = (float)(aColor);
			UnityEngine.Color theColor;
			this.me.color = theColor = c;
			this.originalRect = this.me.pixelInset;
			// A missing "gameInProgress" key reads as 0, so the button removes itself when there
			// is nothing to rejoin.
			int gameInProgress = ((int)(UnityEngine.PlayerPrefs.GetInt( "gameInProgress", (int)(0) )));
			if (((int)(gameInProgress)) == 0) {
				UnityEngine.Object.Destroy( ((UnityEngine.GameObject)(((UnityEngine.Component)(this)).gameObject)), (float)(0) );
			} else {
				this.Invoke( "startFadeIn", this.fadeInDelay );
			}
		}
	}
	public virtual void OnMouseDown() {
		this.pressed = true;
		if (((bool)(this.me))) {
			// Shrinks from the size recorded at Start, so a repeated press cannot shrink it further.
			this.me.pixelInset = this.InsetRect((UnityEngine.Rect)(this.originalRect), (float)((this.me.pixelInset.width) - ((this.me.pixelInset.width) * 0.9f)), (float)((this.me.pixelInset.height) - ((this.me.pixelInset.height) * 0.9f)));
		}
	}
	public virtual UnityEngine.Rect InsetRect(UnityEngine.Rect r, float amountX, float amountY) {
		r.x += ((float)((amountX) / 2f));
		r.y += ((float)((amountY) / 2f));
		r.width -= ((float)(amountX));
		r.height -= ((float)(amountY));
		return r;
	}
	public virtual void startFadeIn() {
		this.fadedIn = (int)(0);
	}
	/// <summary>
	/// Same fade as Quit: +0.01 alpha per frame until about 0.8, then full.
	/// </summary>
	public virtual void fadeIn() {
		if (((float)(this.fadedIn)) != ((float)(1f))) {
			if (((float)(this.fadedIn)) < ((float)(0.8f))) {
				this.fadedIn = ((float)(((float)(this.fadedIn)) + ((float)(0.01f))));
			} else {
				this.fadedIn = 1f;
			}
			float aColor = this.fadedIn;
			UnityEngine.Color c = this.me.color;
			float aColor_el;
			c.a = aColor_el = (float)(aColor);
			UnityEngine.Color theColor;
			this.me.color = theColor = c;
		}
	}
	public virtual void OnMouseUp() {
		if (((bool)(this.me))) {
			this.me.pixelInset = this.originalRect;
		}
		// The level load is delayed one second after release.
		this.Invoke( "goDoIt", (float)(1) );
	}
	public new virtual void Update() {
		if (((bool)(this.me))) {
			if (((float)(this.fadedIn)) != ((float)(1f))) {
				this.fadeIn();
			}
			// OnMouseDown and OnMouseUp are driven from here by Fire1 presses that hit the texture
			// and by releases over it that end such a press.
			if (((bool)(UnityEngine.Input.GetButtonDown( "Fire1" ))) && ((bool)(((UnityEngine.GUIElement)(this.me)).HitTest((UnityEngine.Vector3)(UnityEngine.Input.mousePosition)))))  {
				this.OnMouseDown();
			}
			if (((bool)(UnityEngine.Input.GetButtonUp( "Fire1" ))) && ((bool)(this.pressed)) && ((bool)(((UnityEngine.GUIElement)(this.me)).HitTest((UnityEngine.Vector3)(UnityEngine.Input.mousePosition)))))  {
				this.OnMouseUp();
			}
			if (((bool)(UnityEngine.Input.GetButtonUp( "Fire1" )))) this.pressed = false;
		}
	}
	public virtual void goDoIt() {
		int gameInProgress = ((int)(UnityEngine.PlayerPrefs.GetInt( "gameInProgress", (int)(0) )));
		UnityEngine.MonoBehaviour.print((object)(RuntimeServices.op_Addition("loading game in progress now. It says it is... ", (object)(gameInProgress))));
		UnityEngine.Application.LoadLevel( this.myLevelName );
	}
	public new virtual void Main() {
	}
}
