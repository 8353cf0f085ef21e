/*
 * Turns the object about its vertical axis each frame and, while assplode is set, grows it and
 * fades its tint.
 */
using System;
using UnityEngine;

[Serializable]
public class Spinner : MonoBehaviour {
	public float rotateSpeed;
	public float autoRotate;
	public bool assplode;
	public float lastAlphar;

    void LateUpdate() {
		var tempY = transform.eulerAngles.y;
		var totalRotate = autoRotate;
		// Degrees per second are autoRotate times rotateSpeed, and X and Z rotation are reset to
		// 0.
		tempY += totalRotate * rotateSpeed * Time.deltaTime;
		transform.eulerAngles = new Vector3(0, tempY, 0);
		if (assplode){
        	transform.localScale = transform.localScale*(1+	Time.deltaTime);
			GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f, lastAlphar));
			// Alpha drops 0.07 per frame, not per second, so from 1 it reaches 0.02 after 14
			// frames.
			lastAlphar = lastAlphar-0.07f;
		}

	}
	public Spinner () {
		lastAlphar = 1.0f;
	}
}
