using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using System.Collections.Generic;
using UnityScript.Lang;

/// <summary>
/// Mascot animation driver. It cycles clips on a timer until a reaction is played, then returns to
/// idle and settles in a slow sway.
/// </summary>
[Serializable]
public class RandomSimon : UnityEngine.MonoBehaviour{
	public int whichAnimation = 0;
	/// <summary>
	/// Every clip name used here must exist on the Animation component. Speeds set in these loops
	/// apply to every clip, not just the one being faded to.
	/// </summary>
	public new virtual void Start() {
		((UnityEngine.Component)(this)).animation.CrossFade( "sway" );
UnityEngine.AnimationState animationState;
		System.Collections.IEnumerator iterator1 = UnityRuntimeServices.GetEnumerator(((UnityEngine.Component)(this)).animation);
		while (iterator1.MoveNext()) {
			object current = iterator1.Current;
			if(!(current is UnityEngine.AnimationState)) current = RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
			animationState = (UnityEngine.AnimationState)current;
			animationState.speed = 1f;
			UnityRuntimeServices.Update(iterator1, animationState);
		}
		// The first Change runs after 2 seconds, then every 5. Every reaction method calls
		// CancelInvoke, which stops this cycle, and nothing here restarts it.
		InvokeRepeating( "Change", (float)(2), (float)(5) );
	}
	public virtual void win() {
		// Cancels the cycle and any pending idle or waiting, so timers from an earlier reaction
		// cannot cut this one short.
		CancelInvoke();
		((UnityEngine.Component)(this)).animation.CrossFade( "dance" );
UnityEngine.AnimationState animationState;
		System.Collections.IEnumerator iterator2 = UnityRuntimeServices.GetEnumerator(((UnityEngine.Component)(this)).animation);
		while (iterator2.MoveNext()) {
			object current = iterator2.Current;
			if(!(current is UnityEngine.AnimationState)) current = RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
			animationState = (UnityEngine.AnimationState)current;
			animationState.speed = 1.2f;
			UnityRuntimeServices.Update(iterator2, animationState);
		}
		// The chain runs win, then idle after 5 seconds, then waiting after 10 more.
		this.Invoke( "idle", (float)(5) );
	}
	public virtual void lose() {
		CancelInvoke();
		((UnityEngine.Component)(this)).animation.CrossFade( "duck" );
UnityEngine.AnimationState animationState;
		System.Collections.IEnumerator iterator3 = UnityRuntimeServices.GetEnumerator(((UnityEngine.Component)(this)).animation);
		while (iterator3.MoveNext()) {
			object current = iterator3.Current;
			if(!(current is UnityEngine.AnimationState)) current = RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
			animationState = (UnityEngine.AnimationState)current;
			animationState.speed = 0.25f;
			UnityRuntimeServices.Update(iterator3, animationState);
		}
		this.Invoke( "idle", (float)(7) );
	}
	/// <summary>
	/// End of the reaction chain: sway at quarter speed with nothing scheduled after it.
	/// </summary>
	public virtual void waiting() {
		CancelInvoke();
UnityEngine.AnimationState animationState;
		System.Collections.IEnumerator iterator4 = UnityRuntimeServices.GetEnumerator(((UnityEngine.Component)(this)).animation);
		while (iterator4.MoveNext()) {
			object current = iterator4.Current;
			if(!(current is UnityEngine.AnimationState)) current = RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
			animationState = (UnityEngine.AnimationState)current;
			animationState.speed = 0.25f;
			UnityRuntimeServices.Update(iterator4, animationState);
		}
		((UnityEngine.Component)(this)).animation.CrossFade( "sway" );
	}
	public virtual void smug() {
		CancelInvoke();
		((UnityEngine.Component)(this)).animation.CrossFade( "bounce" );
UnityEngine.AnimationState animationState;
		System.Collections.IEnumerator iterator5 = UnityRuntimeServices.GetEnumerator(((UnityEngine.Component)(this)).animation);
		while (iterator5.MoveNext()) {
			object current = iterator5.Current;
			if(!(current is UnityEngine.AnimationState)) current = RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
			animationState = (UnityEngine.AnimationState)current;
			animationState.speed = ((float)(1));
			UnityRuntimeServices.Update(iterator5, animationState);
		}
		this.Invoke( "idle", (float)(5) );
	}
	public virtual void action() {
		CancelInvoke();
		((UnityEngine.Component)(this)).animation.CrossFade( "action" );
UnityEngine.AnimationState animationState;
		System.Collections.IEnumerator iterator6 = UnityRuntimeServices.GetEnumerator(((UnityEngine.Component)(this)).animation);
		while (iterator6.MoveNext()) {
			object current = iterator6.Current;
			if(!(current is UnityEngine.AnimationState)) current = RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
			animationState = (UnityEngine.AnimationState)current;
			animationState.speed = 2f;
			UnityRuntimeServices.Update(iterator6, animationState);
		}
		this.Invoke( "idle", (float)(5) );
	}
	public virtual void idle() {
		CancelInvoke();
		((UnityEngine.Component)(this)).animation.CrossFade( "idle" );
		this.Invoke( "waiting", (float)(10) );
	}
	public virtual void Change() {
		this.whichAnimation++;
		// whichAnimation starts at 0, so the first call plays "duck". Values run 1 to 5, then wrap
		// to 0.
		if (((int)(this.whichAnimation)) > 5) this.whichAnimation = ((int)(0));
UnityEngine.AnimationState animationState;
		System.Collections.IEnumerator iterator7 = UnityRuntimeServices.GetEnumerator(((UnityEngine.Component)(this)).animation);
		while (iterator7.MoveNext()) {
			object current = iterator7.Current;
			if(!(current is UnityEngine.AnimationState)) current = RuntimeServices.Coerce(current, typeof(UnityEngine.AnimationState));
			animationState = (UnityEngine.AnimationState)current;
			// The fade sits inside the state loop, so an Animation with no clips gets no fade at
			// all.
			if (((int)(this.whichAnimation)) == 0) ((UnityEngine.Component)(this)).animation.CrossFade( "idle" );
			if (((int)(this.whichAnimation)) == 1) ((UnityEngine.Component)(this)).animation.CrossFade( "duck" );
			if (((int)(this.whichAnimation)) == 2) ((UnityEngine.Component)(this)).animation.CrossFade( "sway" );
			if (((int)(this.whichAnimation)) == 3) ((UnityEngine.Component)(this)).animation.CrossFade( "action" );
			if (((int)(this.whichAnimation)) == 4) ((UnityEngine.Component)(this)).animation.CrossFade( "dance" );
			if (((int)(this.whichAnimation)) == 5) ((UnityEngine.Component)(this)).animation.CrossFade( "bounce" );
		}
	}
	public new virtual void Main() {
	}
}
