/*
 * Opens a safe door as soon as it starts, then repeatedly spawns money while a counter climbs.
 * Update animates the same 120-degree swing from a start time and a direction. When the swing ends
 * it calls restartShow, which schedules spew at a rate set by speed. The up and down arrow keys
 * change speed (never below 1) and reschedule. Each spew adds 10,000 to amount, shows it through
 * formatCurrency and instantiates the money prefab at dropTransform.
 */
using UnityEngine;

[System.Serializable]
public class SafeDoorForMillions : MonoBehaviour
{

public float myWidth = 1;
public Vector3 locationMod;
public Vector3 startLoc;
public float startTime;
public Quaternion startRotation;
public float animationSpeed = 1.0f;
public int flipDirection;
public GameObject dollarAmount;
public GameObject backdrop;
public GameObject money;
public float nextBugIn = 30;
public Vector3 offset;
public float amount =0;
public TextMesh displayText;
public int speed =1;
public Transform dropTransform;

	// Use this for initialization
	public void Start () {
		locationMod = transform.position + transform.right * myWidth;
		startLoc = transform.position;
		startRotation = transform.rotation;
		
		flipOpen();

	}
	
	public void flipOpen () {
		startTime = Time.time + Mathf.Clamp(1.0f - animationSpeed,0,1);
		flipDirection = 1;
	}

	public void flipBack () {
		startTime = Time.time + Mathf.Clamp(1.0f - animationSpeed,0,1);
		flipDirection = -1;
	}
	
	public void Update () {
if(Input.GetKeyDown("up"))
		{
			speed++;
		restartShow();
		}
			if(Input.GetKeyDown("down"))
		{
			if (speed > 1)
				speed--;
		restartShow();
		}
		
		if (flipDirection !=0) {
			float lerpStart = 0.0f;
			float lerpEnd = 1.0f;
			if (flipDirection == 1)
				transform.rotation = Quaternion.Slerp(startRotation, startRotation*Quaternion.Euler(0,-120,0),Mathf.Clamp(animationSpeed*(Time.time-startTime) ,lerpStart,lerpEnd));
			else
				transform.rotation = Quaternion.Slerp(startRotation*Quaternion.Euler(0,-120,0), startRotation,Mathf.Clamp(animationSpeed*(Time.time-startTime) ,lerpStart,lerpEnd));
			
			if (Mathf.Min(animationSpeed,1.0f)*(Time.time-startTime)>1) {
				flipDirection = 0;
					restartShow();
			}
		}
	}
	

	
	public void restartShow () {
					CancelInvoke();
				// The delay reduces to 1/speed seconds: speed 1 spews every second, speed 4 every
				// 0.25 s. CancelInvoke first removes the previous repeat, so rates never stack.
				float delay = 60f/(60f*speed);
				InvokeRepeating("spew",0,delay );		
	}

	public string formatCurrency(float num)
	{
	
		var removed = 0;
		var fullAmount = num;
		// Amounts above one million keep only the whole millions in firstPart; the remainder is
		// appended later as six more digits.
		if (num > 1000000) {
			removed = 1;
			num /= 1000000;
		}
	
		var sign = Mathf.Sign(num); //store the sign of num for later
		var rounded = Mathf.Floor(num*100+0.5f);
		var lastNumbers = rounded % 100;
		var lastPart = "";
		var firstPart = Mathf.Floor(rounded/100)+"";
		if (lastNumbers >= 10)
		{
				lastPart = lastNumbers+"";
		}
		else
		{
				lastPart = "0"+lastNumbers;
		}
		int j = 0;
		// Each pass puts a comma three digits left of the previous one, and 4*j+3 counts the
		// groups and commas already inserted: '1234567' becomes '1234,567', then '1,234,567'.
		for (j = 0; j<Mathf.Floor((firstPart.Length - (1 + j))/3); j++)
		{
				firstPart = firstPart.Substring(0,firstPart.Length - (4 * j + 3)) + ',' +  firstPart.Substring(firstPart.Length - (4 * j + 3));
		}
		
		// Below a million, 50000 gives rounded 5000000 and firstPart '50,000', so the output is
		// '$50,000' with no cents.
		var output = (sign == -1 ? "-" : "") + "$" +firstPart ;
		
		if (removed >0) {
		
			// Rebuilds the sub-million remainder from the original amount, e.g. 1,230,000 gives
			// 230000, padded to six digits (2,000,000 gives 000000).
			var last = fullAmount - Mathf.Floor(num)*1000000;
			var lastString = (last + "").PadLeft(6, '0');
		for (j = 0; j<Mathf.Floor((lastString.Length - (1 + j))/3); j++)
		{
				lastString = lastString.Substring(0,lastString.Length - (4 * j + 3)) + ',' +  lastString.Substring(lastString.Length - (4 * j + 3));
		}
				
		output += "," +lastString;
			
		}
		return output;
	}
	
		public void spew () {
	
		amount += 10000;
		displayText.text = formatCurrency(amount);
		
		Instantiate(money , dropTransform.position, dropTransform.rotation);
	
	}

	 public Vector3 ClosestPointOnLine( Vector3 vA,  Vector3 vB,  Vector3 vPoint)
     {
         Vector3 vVector1 = vPoint - vA;
         Vector3 vVector2 = (vB - vA).normalized;
 
         float d = Vector3.Distance(vA, vB);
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
