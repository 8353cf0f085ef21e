/*
 * Moves the object every frame. Normally x and z follow valueRange·sin and valueRange·cos of
 * 0.1·t, a circle of radius valueRange around the world y axis that takes about 63 s. With
 * isSpecial set, only y moves, as offset + valueRange·cos(0.5·t).
 */
using UnityEngine;

public class Oscillate : MonoBehaviour {
	public float valueRange = 1;
	public bool isSpecial = false;
	public float offset = 500;
	
	// Update is called once per frame
	void Update () {
		float temp = Mathf.Sin(0.1f * Time.time);
		if (isSpecial)
		{
			float dY = offset + Mathf.Cos(0.5f * Time.time) * valueRange;
			transform.position = new Vector3(transform.position.x,dY,transform.position.z);
		}
		else {
				float dX = temp * valueRange;
				transform.position = new Vector3(dX,transform.position.y,transform.position.z);
				float dZ = Mathf.Cos(0.1f * Time.time) * valueRange;
				transform.position = new Vector3(transform.position.x,transform.position.y,dZ);
		}
	}
}
