/*
 * At start, gives the object one random uniform scale.
 */
using System;
using UnityEngine;

[Serializable]
public class SM_randomScale : MonoBehaviour
{
    public float minScale;
    public float maxScale;

    public SM_randomScale()
    {
        minScale = 1;
        maxScale = 2;
    }

    public virtual void Start()
    {
        float scale = UnityEngine.Random.Range(minScale, maxScale);
        // One value for all three axes keeps proportions. It replaces the existing localScale
        // rather than multiplying it.
        transform.localScale = new Vector3(scale, scale, scale);
    }

    public virtual void Update()
    {
    }
}
