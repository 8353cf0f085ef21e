using System;
using Boo.Lang.Runtime;
using Boo.Lang;

/// <summary>
/// Quit button drawn as a GUITexture. It fades in after a delay, shrinks while pressed and quits on
/// release over it.
/// </summary>
[Serializable]
public class Quit : UnityEngine.MonoBehaviour{
	public UnityEngine.Rect originalRect;
	public UnityEngine.GUITexture me;
	public float fadedIn = 1;
	public float fadeInDelay = 0;
	bool pressed; // Fire1 went down over the button
	/// <summary>
	/// Starts fully transparent and records the unpressed rectangle before the fade is scheduled.
	/// </summary>
	public new virtual void Start() {
		this.me = ((UnityEngine.GUITexture)(((UnityEngine.Component)(((UnityEngine.Component)(this)).transform)).GetComponent( "GUITexture" )));
		if (((bool)(this.me))) {
			int aColor = ((int)(0));
			UnityEngine.Color c = this.me.color;
			float aColor_el;
			c.a = aColor_el = (int)(aColor);
			UnityEngine.Color theColor;
			this.me.color = theColor = c;
			this.originalRect = this.me.pixelInset;
			this.Invoke( "startFadeIn", this.fadeInDelay );
		}
	}
	public virtual void xMouseDown() {
		this.pressed = true;
		if (((bool)(this.me))) {
			// Shrinks to 90% around the centre. It is based on originalRect so the unpressed size
			// can always be restored.
			this.me.pixelInset = this.InsetRect((UnityEngine.Rect)(this.originalRect), (float)((this.me.pixelInset.width) - ((this.me.pixelInset.width) * 0.9f)), (float)((this.me.pixelInset.height) - ((this.me.pixelInset.height) * 0.9f)));
		}
	}
	/// <summary>
	/// Shrinks a rectangle while keeping its centre: width 100 with amountX 10 gives x + 5 and
	/// width 90.
	/// </summary>
	public virtual UnityEngine.Rect InsetRect(UnityEngine.Rect r, float amountX, float amountY) {
		r.x += ((float)((amountX) / 2f));
		r.y += ((float)((amountY) / 2f));
		r.width -= ((float)(amountX));
		r.height -= ((float)(amountY));
		return r;
	}
	/// <summary>
	/// A fadedIn of 1 means no fade is running. Setting it to 0 lets Update drive fadeIn.
	/// </summary>
	public virtual void startFadeIn() {
		this.fadedIn = (int)(0);
	}
	public virtual void fadeIn() {
		if (((float)(this.fadedIn)) != ((float)(1f))) {
			// Adds 0.01 alpha per frame, so the fade takes about 80 frames and then snaps from
			// about 0.8 to full.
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
	public virtual void xMouseLeave() {
		if (((bool)(this.me))) {
			this.me.pixelInset = this.originalRect;
		}
	}
	public virtual void xMouseUp() {
		if (((bool)(this.me))) {
			this.me.pixelInset = this.originalRect;
		}
		// Application.Quit is ignored in the editor, so only the log line shows there.
		UnityEngine.Application.Quit();
		UnityEngine.MonoBehaviour.print((object)(((string)("quitted"))));
	}
	public new virtual void Update() {
		if (((bool)(this.me))) {
			if (((float)(this.fadedIn)) != ((float)(1f))) {
				this.fadeIn();
			}
			if (((bool)(UnityEngine.Input.GetButtonDown( "Fire1" ))) && ((bool)(((UnityEngine.GUIElement)(this.me)).HitTest((UnityEngine.Vector3)(UnityEngine.Input.mousePosition)))))  {
				this.xMouseDown();
			}
			// Only a press that began on the button quits on release over it; any other release
			// only restores its size.
			if (((bool)(UnityEngine.Input.GetButtonUp( "Fire1" )))) {
				if (((bool)(this.pressed)) && ((bool)(((UnityEngine.GUIElement)(this.me)).HitTest((UnityEngine.Vector3)(UnityEngine.Input.mousePosition))))) this.xMouseUp(); else this.xMouseLeave();
				this.pressed = false;
			}
		}
	}
	public new virtual void Main() {
	}
}
