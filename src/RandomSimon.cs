/*
 * Plays a mascot's animation clips. After Start it cycles through six clips, one every five
 * seconds, until win, lose, smug or action cancels the cycle. Each of these plays a reaction, then
 * falls back to idle and, ten seconds later, to a slow sway. A reaction sets the speed of every
 * animation state, and idle, which sets none, keeps that speed.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class RandomSimon : UnityEngine.MonoBehaviour{
	public int whichAnimation = 0;
	public virtual void Start() {
		this.animation.CrossFade( "sway" );
		foreach (UnityEngine.AnimationState animationState in this.animation) {
			animationState.speed = 1f;
		}
		// The first Change comes after 2 seconds, then one every 5; any later CancelInvoke ends
		// this cycle, and nothing restarts it.
		InvokeRepeating( "Change", 2, 5 );
	}
	public virtual void win() {
		CancelInvoke();
		this.animation.CrossFade( "dance" );
		foreach (UnityEngine.AnimationState animationState in this.animation) {
			animationState.speed = 1.2f;
		}
		this.Invoke( "idle", 5 );
	}
	public virtual void lose() {
		CancelInvoke();
		this.animation.CrossFade( "duck" );
		foreach (UnityEngine.AnimationState animationState in this.animation) {
			animationState.speed = 0.25f;
		}
		this.Invoke( "idle", 7 );
	}
	public virtual void waiting() {
		CancelInvoke();
		foreach (UnityEngine.AnimationState animationState in this.animation) {
			animationState.speed = 0.25f;
		}
		this.animation.CrossFade( "sway" );
	}
	public virtual void smug() {
		CancelInvoke();
		this.animation.CrossFade( "bounce" );
		foreach (UnityEngine.AnimationState animationState in this.animation) {
			animationState.speed = (1);
		}
		this.Invoke( "idle", 5 );
	}
	public virtual void action() {
		CancelInvoke();
		this.animation.CrossFade( "action" );
		foreach (UnityEngine.AnimationState animationState in this.animation) {
			animationState.speed = 2f;
		}
		this.Invoke( "idle", 5 );
	}
	public virtual void idle() {
		CancelInvoke();
		this.animation.CrossFade( "idle" );
		this.Invoke( "waiting", 10 );
	}
	public virtual void Change() {
		// Steps from 0 to 5 and wraps; the crossfade sits inside the loop, so an animation with no
		// states plays nothing.
		this.whichAnimation++;
		if (this.whichAnimation > 5) this.whichAnimation = 0;
		foreach (UnityEngine.AnimationState animationState in this.animation) {
			if (this.whichAnimation == 0) this.animation.CrossFade( "idle" );
			if (this.whichAnimation == 1) this.animation.CrossFade( "duck" );
			if (this.whichAnimation == 2) this.animation.CrossFade( "sway" );
			if (this.whichAnimation == 3) this.animation.CrossFade( "action" );
			if (this.whichAnimation == 4) this.animation.CrossFade( "dance" );
			if (this.whichAnimation == 5) this.animation.CrossFade( "bounce" );
		}
	}
	public virtual void Main() {
	}
}
