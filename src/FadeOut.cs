/*
 * Fades the alpha of the GUITexture on this object from 1 to 0 by 0.01 per frame, about 100
 * frames, starting after waitHowLong seconds or on a click, then moves the object to
 * (100,100,100). fadedOut holds the alpha, and zero means no fade is running.
 */
using UnityEngine;

[System.Serializable]
public class FadeOut : MonoBehaviour
{
    public Rect originalRect;
    public GUITexture me;
    public float fadedOut;
    public float waitHowLong = 10;
    
    public virtual void Start()
    {
        me = (GUITexture)(transform.GetComponent("GUITexture"));
        Invoke("startFadeOut", waitHowLong);
    }
    public virtual void OnMouseDown()
    {
        if (fadedOut == 0)
        {
            fadedOut = 1.0f;
            // Drops the pending startFadeOut, since the fade has already begun.
            CancelInvoke();
        }
    }
    /// <summary>
    /// Shrinks r about its centre: (0,0,10,10) with 2 and 4 gives (1,2,8,6).
    /// </summary>
    public virtual Rect InsetRect(Rect r, float amountX, float amountY) =>
        new Rect(r.x + (amountX) / 2, r.y + (amountY) / 2, r.width - amountX, r.height - amountY);
    public virtual void fadeOut()
    {
        if (fadedOut > 0.01f)
        {
            fadedOut -= .01f;
        }
        else
        {
            fadedOut = 0;
            transform.position = new Vector3(100, 100, 100);
        }
        Color c = me.color;
        c.a = fadedOut;
        me.color = c;
    }
    public virtual void startFadeOut()
    {
        if (fadedOut == 0)
            fadedOut = 1.0f;
    }
    public virtual void Update() { if (fadedOut != 0) fadeOut(); }
}
