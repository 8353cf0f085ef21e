/*
 * Scrolls the material's texture sideways each frame, either steadily or back and forth on a sine
 * wave, and resets the offset when the application quits.
 */
using System;
using UnityEngine;

[Serializable]
public class Water : MonoBehaviour {
	public bool waveyMotion;
	public float scrollSpeed;
	public float distance;
	private Material thisMaterial;
    void Start() {
		thisMaterial = GetComponent<Renderer>().material;
	}
    void Update() {
		var offset = Time.time * scrollSpeed;
		if (waveyMotion){
			// With the defaults 0.5 and 1, the offset swings between -1 and 1 and repeats about
			// every 12.6 seconds.
			offset = Mathf.Sin(Time.time * scrollSpeed) * distance;
		}

		// UVScroll 1 - straight left and right
		thisMaterial.mainTextureOffset = new Vector2(offset, 0);
	}
	void OnApplicationQuit() {
		thisMaterial.mainTextureOffset = new Vector2(0,0);
	}

	public Water () {
		waveyMotion = true;
		scrollSpeed = 0.5f;
		distance = 1f;
	}
}
