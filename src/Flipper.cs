/*
 * Turns this object 180 degrees about its local z axis and back, always relative to the rotation
 * recorded in Start, so repeated flips in one direction land on the same orientation. flipForward
 * or flipBack sets a delayed start time and a direction, then Flippit runs every 0.3 seconds,
 * stepping the slerp until it cancels itself.
 */
using UnityEngine;

[System.Serializable]
public class Flipper : MonoBehaviour
{
    public float myWidth = 1;
    public Vector3 locationMod;
    public Vector3 startLoc;
    public float startTime;
    public Quaternion startRotation;
    public float animationSpeed = 1.0f;
    public int flipDirection;
    public virtual void Start()
    {
        locationMod = transform.position + transform.right * myWidth;
        startLoc = transform.position;
        startRotation = transform.rotation;
    }
    public virtual void flipForward()
    {
        // The delay is 1 minus animationSpeed, kept within 0 to 1: speed 0.5 waits 0.5 seconds,
        // during which the clamped slerp stays at its start.
        startTime = Time.time + Mathf.Clamp(1.0f-animationSpeed,0.0f,1.0f);
        flipDirection = 1;
        InvokeRepeating("Flippit", 0.0f, 0.3f);
    }
    public virtual void flipBack()
    {
        startTime = Time.time + Mathf.Clamp(1.0f - animationSpeed, 0.0f, 1.0f);
        flipDirection = -1;
        InvokeRepeating("Flippit", 0.0f, 0.3f);
    }
    public virtual void Flippit()
    {
        if (flipDirection != 0)
        {
            float lerpStart = 0.0f;
            float lerpEnd = 1.0f;
            if (flipDirection == 1)
                transform.rotation = Quaternion.Slerp(startRotation, startRotation * Quaternion.Euler(0, 0, 180), Mathf.Clamp(animationSpeed * (Time.time - startTime), lerpStart, lerpEnd));
            else
                transform.rotation = Quaternion.Slerp(startRotation * Quaternion.Euler(0, 0, 180), startRotation, Mathf.Clamp(animationSpeed * (Time.time - startTime), lerpStart, lerpEnd));
            // Stops one second after startTime, or later once a slower turn is done. CancelInvoke
            // clears every pending invoke on this behaviour.
            if (Mathf.Min(animationSpeed, 1.0f) * (Time.time - startTime) > 1)
            {
                flipDirection = 0;
                CancelInvoke();
            }
        }
    }
    public virtual Vector3 ClosestPointOnLine(Vector3 vA, Vector3 vB, Vector3 vPoint)
    {
        var vVector1 = vPoint - vA; var vVector2 = (vB - vA).normalized;
        var d = Vector3.Distance(vA, vB);
        // t is the point's distance along the unit direction; if vA equals vB the direction is
        // zero, t is 0 and vA is returned.
        var t = Vector3.Dot(vVector2, vVector1);
        // Check to see if the point is on the line 
        // if not then return the endpoint 
        if (t <= 0) return vA; if (t >= d) return vB;
        // else get the point 
        var vVector3 = vVector2 * t;
        // Example: vA (0,0,0), vB (10,0,0) and point (3,5,0) give t 3 and the result (3,0,0).
        var vClosestPoint = vA + vVector3;
        return vClosestPoint;
    }
}
