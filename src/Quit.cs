/*
 * Runs a GUITexture quit button that starts invisible, fades in after fadeInDelay, shrinks while
 * pressed and quits the application on a release over it. Update drives all of this each frame: it
 * advances the fade until fadedIn reaches 1 and turns Fire1 presses and releases into xMouseDown,
 * xMouseUp or xMouseLeave.
 */
using System;

[Serializable]
public class Quit : UnityEngine.MonoBehaviour{
	public UnityEngine.Rect originalRect;
	public UnityEngine.GUITexture me;
	public float fadedIn = 1;
	public float fadeInDelay = 0;
	bool pressed; // Fire1 went down over the button
	public virtual void Start() {
		this.me = ((UnityEngine.GUITexture)(this.transform.GetComponent( "GUITexture" )));
		if (this.me) {
			int aColor = 0;
			UnityEngine.Color c = this.me.color;
			c.a = aColor;
			this.me.color = c;
			this.originalRect = this.me.pixelInset;
			this.Invoke( "startFadeIn", this.fadeInDelay );
		}
	}
	public virtual void xMouseDown() {
		this.pressed = true;
		if (this.me) {
			// The inset is 10% of the current size but is applied to originalRect, e.g. a 100×40
			// texture becomes 90×36, shifted by 5 and 2.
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
			// Alpha rises by 0.01 per frame for about 80 frames, then jumps from 0.8 to exactly 1,
			// so the != 1 checks stop the fade.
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
	public virtual void xMouseLeave() {
		if (this.me) {
			this.me.pixelInset = this.originalRect;
		}
	}
	public virtual void xMouseUp() {
		if (this.me) {
			this.me.pixelInset = this.originalRect;
		}
		UnityEngine.Application.Quit();
		UnityEngine.MonoBehaviour.print("quitted");
	}
	public virtual void Update() {
		if (this.me) {
			if (this.fadedIn != 1f) {
				this.fadeIn();
			}
			if (UnityEngine.Input.GetButtonDown( "Fire1" ) && this.me.HitTest(UnityEngine.Input.mousePosition))  {
				this.xMouseDown();
			}
			// Only a press that began on the button quits on release over it; any other release
			// only restores its size.
			if (UnityEngine.Input.GetButtonUp( "Fire1" )) {
				if (this.pressed && this.me.HitTest(UnityEngine.Input.mousePosition)) this.xMouseUp(); else this.xMouseLeave();
				this.pressed = false;
			}
		}
	}
	public virtual void Main() {
	}
}
