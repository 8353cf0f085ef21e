/*
 * Does nothing: Start, Update and Main all have empty bodies.
 */
using System;

[Serializable]
public class ResizeReporter : UnityEngine.MonoBehaviour{
	public virtual void Start() {
		
	}
	public virtual void Update() {
		
	}
	public virtual void Main() {
	}
}
