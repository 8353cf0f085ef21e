using UnityEngine;


/// <summary>
/// The "+" or "-" to be clicked in menus to affect a slider bar.
/// Needs an attached GUITexture at minimum to work.
/// </summary>
[System.Serializable]
public class  PlusOrMinus : MonoBehaviour {



	public Rect  originalRect;
	public GUITexture  me;
	public float  fadedIn = 1;
	public float  fadeInDelay;
	public SliderThing thing;
	public bool isPositive;
	bool pressed; // Fire1 went down over the button

	public virtual void  Start (){
		me = (GUITexture)transform.GetComponent("GUITexture");
		if(me){
			Color startColor = me.color;
			startColor.a = 0;
			me.color = startColor;
			// The button starts fully transparent and begins fading after fadeInDelay seconds.
			// Until then fadedIn stays 1, so Update does not fade it.
			Invoke("startFadeIn",fadeInDelay);
			originalRect = me.pixelInset;
		}
	}
	
	public virtual void  xMouseDown (){
		// Shrinks the button to 90% around its centre, e.g. 100 by 40 at (0, 0) becomes 90 by 36
		// at (5, 2).
		if(me)
			me.pixelInset = InsetRect(originalRect,me.pixelInset.width - me.pixelInset.width*0.9f,me.pixelInset.height - me.pixelInset.height*0.9f);
	}
	
	public virtual void  xMouseUp (){
		
		if(me)
		me.pixelInset = originalRect;
			
		if(isPositive){
			thing.increase();
		}else{
			thing.decrease();
		}
	}
	
	public virtual void  goDoIt (){
	}
	
	public virtual  Rect  InsetRect ( Rect r  ,   float amountX  ,   float amountY  ){
		r.x = r.x + amountX/2;
		r.y = r.y + amountY/2;
		r.width = r.width - amountX;
		r.height = r.height - amountY;
		return r;
	}
	
	public virtual void  startFadeIn (){
		fadedIn = 0;
	}
	
	public virtual void  fadeIn (){
		if(fadedIn != 1){
			// Alpha climbs 0.01 per frame for about 80 frames, then jumps from 0.8 to 1.
			if(fadedIn < 0.8f)
			fadedIn = fadedIn + 0.01f;
			else
			fadedIn = 1;
			
			Color fadeColor = this.me.color;
			fadeColor.a = fadedIn;
			this.me.color = fadeColor;
		}
	}
	// Update is called once per frame
	public virtual void  Update (){
		if(me){
	if (fadedIn != 1) // fade in 
		fadeIn();
		
		if(Input.GetButtonDown ("Fire1") && me.HitTest(Input.mousePosition)){
		   pressed = true;
		   xMouseDown();
		}
		// Press and release count only over the button; releasing elsewhere restores its size
		// and leaves the slider unchanged.
		if(Input.GetButtonUp ("Fire1") && pressed){
		   pressed = false;
		   if(me.HitTest(Input.mousePosition)) xMouseUp(); else me.pixelInset = originalRect;
		}	
		}
}
}
