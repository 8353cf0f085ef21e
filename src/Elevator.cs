/*
 * Each frame moves this object from keyboard axes and automatic drift: the vertical axis raises it
 * and nudges it forward along its local z axis, and the horizontal axis turns it and, when
 * letKeyboardOverride is set, also slides it sideways. Any such input zeroes autoBob or autoRotate
 * for good, so that automatic motion never resumes.
 */
using UnityEngine;

/// <summary>
/// Camera rig driven by keyboard axes; with no input it rises by autoBob steps and turns at
/// autoRotate times rotateSpeed.
/// </summary>
[System.Serializable]
public class Elevator : MonoBehaviour
{
    public float rotateSpeed;
    public float autoRotate;
    public float dollySpeed = 0.5f;
    public float riseSpeed = 0.5f;
    public float maxHeight = 60;
    public float minHeight;
    public float autoBob = 1;
    public bool letKeyboardOverride;
    /// <summary>
    /// Boxed frame number of the last Update that ran, so a second call in the same frame does
    /// nothing.
    /// </summary>
    private object currentFrame;
    
    public virtual void  Update()
    {
        if (Equals(currentFrame, Time.frameCount))
            return;
        currentFrame = Time.frameCount;
        float height = gameObject.transform.position.y;
        if (Input.GetAxis("Vertical") != 0)
        {
            float upDown = Input.GetAxis("Vertical");
            height += riseSpeed * upDown;
            autoBob = 0;
            gameObject.transform.Translate(0, 0, upDown * .01f);
        }
        if (letKeyboardOverride)
        {
            if (Input.GetAxis("Horizontal") != 0)
            {
                float sideSlide = riseSpeed * Input.GetAxis("Horizontal");
                autoBob = 0;
                gameObject.transform.Translate(sideSlide, 0, 0);
            }
            if (Input.GetKeyUp(KeyCode.Escape))
                Application.Quit();
        }
        if (autoBob != 0)
            height += riseSpeed * autoBob;
        // Automatic rising stops once the new height passes 6: with riseSpeed 0.5 and autoBob 1
        // from y 0, the 13th frame reaches 6.5 and clears autoBob.
        if (height > 6)
            autoBob = 0;
        float heading = gameObject.transform.eulerAngles.y;
        
        float headingWay = autoRotate;
        if (Input.GetAxis("Horizontal") != 0)
        {
            headingWay = Input.GetAxis("Horizontal");
            autoRotate = 0;
        }
        heading += headingWay * rotateSpeed * Time.deltaTime;
        gameObject.transform.Rotate(Vector3.up * headingWay * rotateSpeed * Time.deltaTime);
        // Min is applied first, so if minHeight exceeds maxHeight the result is maxHeight.
        height = Mathf.Max(height, minHeight);
        height = Mathf.Min(height, maxHeight);
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, height, gameObject.transform.position.z);
    }
}
