/*
 * Shows a GUITexture button that fades in after a delay and, when clicked, sends commandMessage to
 * the brain object, then also sends "hideAndEnd" unless isSimple is set. Update drives both the
 * fade and the click handling each frame, and the pressed flag links a press to its later release.
 * Nothing happens when no GUITexture is found.
 */
using System;
using UnityEngine;

[Serializable]
public class SendMessageToBrain : MonoBehaviour
{
	public string commandMessage = "Fold";
	public GameObject brain;
	public Rect originalRect;
	public GUITexture me;
	public float fadedIn = 1f;
	public float fadeInDelay;
	public bool isSimple;
	public Vector3 originalScale;
	bool pressed; // Fire1 went down over the button

	public virtual void Start()
	{
		me = (GUITexture)this.transform.GetComponent("GUITexture");
		if (me)
		{
			int alpha = 0;
			Color color = me.color;
			color.a = alpha;
			me.color = color;
			originalRect = me.pixelInset;
			// Alpha is already 0, but fadedIn stays 1 until startFadeIn sets it to 0, so the fade
			// waits fadeInDelay seconds.
			Invoke("startFadeIn", fadeInDelay);
		}
		originalScale = this.transform.localScale;
	}

	public virtual void xMouseDown()
	{
		// Shrinks the button to 90% of the scale saved in Start, so repeated presses never
		// compound.
		this.transform.localScale = originalScale * 0.9f;
	}

	public virtual void xMouseLeave()
	{
		this.transform.localScale = originalScale;
	}

	public virtual void xMouseUp()
	{
		xMouseLeave();
		goDoIt();
	}

	public virtual void goDoIt()
	{
		brain.SendMessage(commandMessage);
		if (!isSimple)
		{
			brain.SendMessage("hideAndEnd");
		}
	}

	/// <summary>
	/// Splits each amount between both sides, so (0,0,100,50) with amounts 10 and 4 gives
	/// (5,2,90,46).
	/// </summary>
	public virtual Rect InsetRect(Rect r, float amountX, float amountY)
	{
		r.x = r.x + amountX / 2f;
		r.y = r.y + amountY / 2f;
		r.width = r.width - amountX;
		r.height = r.height - amountY;
		return r;
	}

	public virtual void startFadeIn()
	{
		fadedIn = 0f;
	}

	public virtual void fadeIn()
	{
		if (fadedIn != 1f)
		{
			// From 0, fadedIn rises by 0.01 per frame for about 80 frames, then snaps to 1, which
			// ends the fade.
			if (!(fadedIn >= 0.8f))
			{
				fadedIn += 0.01f;
			}
			else
			{
				fadedIn = 1f;
			}
			float alpha = fadedIn;
			Color color = me.color;
			color.a = alpha;
			me.color = color;
		}
	}

	public virtual void Update()
	{
		if (me)
		{
			if (fadedIn != 1f)
			{
				fadeIn();
			}
			if (Input.GetButtonDown("Fire1") && me.HitTest(Input.mousePosition))
			{
				pressed = true;
				xMouseDown();
			}
			// A click needs the press and the release over the button; releasing off it only
			// restores its size.
			if (Input.GetButtonUp("Fire1") && pressed)
			{
				pressed = false;
				if (me.HitTest(Input.mousePosition)) xMouseUp(); else xMouseLeave();
			}
		}
	}

	public virtual void Main()
	{
	}
}
