/*
 * At start, turns the object by a random angle on each axis.
 */
using System;
using UnityEngine;

[Serializable]
public class SM_randomRotation : MonoBehaviour
{
    public float rotationMaxX;
    public float rotationMaxY;
    public float rotationMaxZ;

    public SM_randomRotation()
    {
        rotationMaxY = 360;
    }

    public virtual void Start()
    {
        float rotationX = UnityEngine.Random.Range(-rotationMaxX, rotationMaxX);
        // Each angle is uniform in [-max, max]. By default X and Z stay at 0, so only Y turns, by
        // up to a full turn either way.
        float rotationY = UnityEngine.Random.Range(-rotationMaxY, rotationMaxY);
        float rotationZ = UnityEngine.Random.Range(-rotationMaxZ, rotationMaxZ);
        // Rotate adds to the object's existing rotation instead of replacing it.
        transform.Rotate(rotationX, rotationY, rotationZ);
    }
}
