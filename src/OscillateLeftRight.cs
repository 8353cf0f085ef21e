/*
 * Each frame sets world x to valueRange·sin(0.5·t), swinging between ±valueRange around x = 0
 * every 4π ≈ 12.6 s and keeping y and z.
 */
using UnityEngine;

public class OscillateLeftRight : MonoBehaviour {
	public float valueRange = 1;
	public bool isSpecial = false;
	public float offset = 500;
	
	// Update is called once per frame
	void Update () {
		float temp = Mathf.Sin(0.5f * Time.time);
		
		if (true)
		{
				float dX = temp * valueRange;
				transform.position = new Vector3(dX,transform.position.y,transform.position.z);
		}
	}
}
