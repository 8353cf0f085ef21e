/*
 * Scrolls the main texture of one material slot on this renderer by adding to a separate offset
 * for each axis every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class SM_UVScroller : MonoBehaviour
{
    public int targetMaterialSlot;
    public float speedY;
    public float speedX;
    private float timeWentX;
    private float timeWentY;

    public SM_UVScroller()
    {
        speedY = 0.5f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        timeWentY += Time.deltaTime * speedY;
        timeWentX += Time.deltaTime * speedX;
        // The offset keeps growing and is never wrapped; with speedY 0.5 it reaches 5 after ten
        // seconds. targetMaterialSlot must be a valid index into the materials array.
        renderer.materials[targetMaterialSlot].SetTextureOffset("_MainTex", new Vector2(timeWentX, timeWentY));
    }
}
