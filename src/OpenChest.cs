/*
 * Swings this object by -120° about its local x axis, pauseTilOpen seconds after Start,
 * interpolating from the rotation it had at Start. flipOpen and flipBack set a start time and a
 * direction, and Update reads them each frame. When the swing ends, Update creates the "Bank"
 * preference with 500 if it is missing, then writes "$" plus the balance into dollarAmount.
 */
using UnityEngine;

public class OpenChest : MonoBehaviour {
	public float myWidth = 1;
	
	public Vector3 locationMod;
	public Vector3 startLoc;
	public float startTime;
	public Quaternion startRotation;
	public float animationSpeed = 1;
	public int flipDirection = 0;
	public GUIText dollarAmount;
	public float dollarAmountStartX;
	public GameObject backdrop;
	public float pauseTilOpen;
	
	// Use this for initialization
	void Start () {
		locationMod = transform.position + transform.right * myWidth;
		startLoc = transform.position;
		startRotation = transform.rotation;
		Invoke("flipOpen",pauseTilOpen);
		if (dollarAmount)
			dollarAmountStartX = dollarAmount.transform.position.x;
	}
	
	void flipOpen () {
		// Speeds below 1 add a delay before the arc. At animationSpeed 0.5 it waits 0.5 s and the
		// arc then takes 2 s. At speeds of 1 or more the arc starts at once, and a speed of 2
		// finishes it in 0.5 s.
		startTime = Time.time + Mathf.Clamp(1 - animationSpeed,0,1);
		flipDirection = 1;
	}
	
	void flipBack () {
		startTime = Time.time + Mathf.Clamp(1 - animationSpeed,0,1);
		flipDirection = -1;
	}
	
	// Update is called once per frame
	void Update () {
		if (flipDirection != 0)
		{
			if (flipDirection == 1)
				transform.rotation = Quaternion.Slerp(startRotation,startRotation * Quaternion.Euler(-120,0,0),Mathf.Clamp(animationSpeed * (Time.time - startTime),0,1));
			else 	transform.rotation = Quaternion.Slerp(startRotation * Quaternion.Euler(-120,0,0),startRotation,Mathf.Clamp(animationSpeed * (Time.time - startTime),0,1));
			
			// The flip ends one second after startTime, or later once a slower arc is done. Then the
			// balance is shown.
			if (Mathf.Min(animationSpeed,1) * (Time.time - startTime) > 1)
			{
				flipDirection = 0;
				
				if (PlayerPrefs.GetInt("Bank", -1) == -1)
					PlayerPrefs.SetInt("Bank", 500);
				
				if (dollarAmount)
					dollarAmount.text = "$" + PlayerPrefs.GetInt("Bank");
			}
		}
	}
	
	

}
