/*
 * Swings a safe door open about its vertical axis, then shows the saved bank balance. Start makes
 * sure a balance exists in PlayerPrefs, records the door's starting pose and schedules flipOpen
 * one second later. flipOpen or flipBack set a start time and a direction. Update reads these each
 * frame to slerp the rotation, and when the swing finishes it clears the direction and writes the
 * balance, comma-grouped, into the label.
 */
using UnityEngine;

[System.Serializable]
public class SafeDoor : MonoBehaviour
{

public float myWidth = 1;
public Vector3 locationMod;
public Vector3 startLoc;
public float startTime;
public Quaternion startRotation;
public float animationSpeed = 1.0f;
public int flipDirection;
public GUIText dollarAmount;
public float dollarAmountStartX;
public GameObject backdrop;

	// Use this for initialization
	public void Start () {
		// New or low balances are raised to 500 and saved, so the key always holds at least 500
		// before the door opens.
		int startMoney = 	PlayerPrefs.GetInt("Bank",0);
		if (startMoney < 500) {
			startMoney = 500;
			PlayerPrefs.SetInt("Bank",startMoney);	
		}

		locationMod = transform.position + transform.right * myWidth;
		startLoc = transform.position;
		startRotation = transform.rotation;
		
		Invoke("flipOpen",1);
		
		if (dollarAmount)
			dollarAmountStartX = dollarAmount.transform.position.x;
	}
	
	public void flipOpen () {
		// Speeds below 1 delay the start by 1 minus the speed, so 0.5 waits half a second before
		// moving. Speeds of 1 or more start at once.
		startTime = Time.time + Mathf.Clamp(1.0f - animationSpeed,0,1);
		flipDirection = 1;
	}

	public void flipBack () {
		startTime = Time.time + Mathf.Clamp(1.0f - animationSpeed,0,1);
		flipDirection = -1;
	}
	
	public void Update () {
		if (flipDirection !=0) {
			float lerpStart = 0.0f;
			float lerpEnd = 1.0f;
			if (flipDirection == 1)
				transform.rotation = Quaternion.Slerp(startRotation, startRotation*Quaternion.Euler(0,-120,0),Mathf.Clamp(animationSpeed*(Time.time-startTime) ,lerpStart,lerpEnd));
			else
				transform.rotation = Quaternion.Slerp(startRotation*Quaternion.Euler(0,-120,0), startRotation,Mathf.Clamp(animationSpeed*(Time.time-startTime) ,lerpStart,lerpEnd));
			
			// The swing ends one second after startTime, or later once a slower swing has reached
			// the full 120 degrees.
			if (Mathf.Min(animationSpeed,1.0f)*(Time.time-startTime)>1) {
				flipDirection = 0;
							

				if(PlayerPrefs.GetInt("Bank",-1) == -1)
				{
				PlayerPrefs.SetInt("Bank",500);	
				
				}
				if (dollarAmount) {
					string moneyString = PlayerPrefs.GetInt("Bank")+"";
					dollarAmount.text = "$" + dollars(moneyString);
				}
			}
		}
	}
	
	/// <summary>
	/// Builds the grouped string from the right: '1234567' adds 7, 6 and 5, then a comma before 4,
	/// giving '1,234,567'. An empty input returns an empty string.
	/// </summary>
	public string dollars (string input) {
		var finalString = "";
		var thousandCount = 0;
		
		for (var i=0; i < input.Length; i++) {
			if (thousandCount == 3) {
				thousandCount = 0;
				finalString = "," + finalString;
			}
			thousandCount++;
			finalString = input.Substring(input.Length-1-i , 1) + finalString;
		}
		return finalString;
	}
	
	 public Vector3 ClosestPointOnLine( Vector3 vA,  Vector3 vB,  Vector3 vPoint)
     {
         Vector3 vVector1 = vPoint - vA;
         Vector3 vVector2 = (vB - vA).normalized;
 
         float d = Vector3.Distance(vA, vB);
         // t is the projection's length along the segment: a point at (4,3,0) on (0,0,0)-(10,0,0)
         // gives t = 4 and the result (4,0,0). Points past either end clamp to vA or vB.
         float t = Vector3.Dot(vVector2, vVector1);
 
         if (t <= 0)
             return vA;
 
         if (t >= d)
             return vB;
 
         Vector3 vVector3 = vVector2 * t;
 
         Vector3 vClosestPoint = vA + vVector3;
 
         return vClosestPoint;
     }
}
