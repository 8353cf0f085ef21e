/*
 * Turns Fire1 presses into messages to the object under the pointer, found by a physics raycast
 * from the Camera on this object. A press stores the hit object as tapTarget and sends it
 * xMouseDown. A release over that same object sends xMouseUp, and a release anywhere else sends
 * xMouseLeave to the stored target. While the button is held over a different object, the stored
 * target gets xMouseDrag every frame. DontRequireReceiver lets objects lack any of these handlers.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour {
	public GameObject tapTarget;
	public AudioSource tapSound;
	
	void Start () {
		// Replaces whatever AudioSource was assigned with the one on this object; a press and a
		// matching release each play it if it is present.
		tapSound = this.gameObject.audio;	
	}
	
	void Update () {
		RaycastHit hit;
		
		if ( Input.GetButtonDown("Fire1") )
		{
			Ray ray = this.camera.ScreenPointToRay( Input.mousePosition );
			
			if( Physics.Raycast( ray, out hit ) )
			{
				tapTarget = hit.transform.gameObject;
				if (tapSound)
					tapSound.Play();
				tapTarget.transform.gameObject.SendMessage("xMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			else {
				tapTarget = null;
			}
		}
		else if ( Input.GetButtonUp("Fire1") )
		{
			Ray ray = this.camera.ScreenPointToRay( Input.mousePosition );
			
			if (Physics.Raycast( ray, out hit ))
			{
				// A release over a different object leaves tapTarget set; only a release over
				// nothing clears it.
				if (tapTarget != hit.transform.gameObject) 
				{
					if (tapTarget)
						tapTarget.transform.gameObject.SendMessage("xMouseLeave", SendMessageOptions.DontRequireReceiver);
				}
				else {
					if (tapSound)
						tapSound.Play();
					tapTarget.transform.gameObject.SendMessage("xMouseUp", SendMessageOptions.DontRequireReceiver);
				}
			}
			else if ( tapTarget )
			{
				tapTarget.transform.gameObject.SendMessage("xMouseLeave", SendMessageOptions.DontRequireReceiver);
				tapTarget = null;
			}
		}
		else if ( Input.GetButton("Fire1") )
		{
			Ray ray = this.camera.ScreenPointToRay( Input.mousePosition );
			
			if(Physics.Raycast( ray, out hit ))
			{
				if (tapTarget != hit.transform.gameObject) {
					if (tapTarget) {
						tapTarget.transform.gameObject.SendMessage("xMouseDrag", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
	void fakeOnMouseUp () 
	{
		if (tapTarget) {
			tapTarget.transform.gameObject.SendMessage("xMouseUp", SendMessageOptions.DontRequireReceiver);
		}
	}
}
