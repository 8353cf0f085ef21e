/*
 * Each frame sets this object's x position to half the screen width in pixels, using integer
 * division, and leaves y and z unchanged.
 */
using UnityEngine;

[System.Serializable]
public class GUIAutoFitScreen : MonoBehaviour
{
    public float newX; public float realWidth = 100;
    public virtual void Update()
    {
        float newWidth = realWidth * (0.32f * Screen.height);
        newX = Screen.width / 2;
        var cp = transform.position; cp.x = newX; transform.position = cp;
    }
}
