using System;
using Boo.Lang.Runtime;
using Boo.Lang;

/// <summary>
/// Start and Update are empty, so this component does nothing at runtime.
/// </summary>
[Serializable]
public class ResizeReporter : UnityEngine.MonoBehaviour{
	public new virtual void Start() {
		
	}
	public new virtual void Update() {
		
	}
	public new virtual void Main() {
	}
}
