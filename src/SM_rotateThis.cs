/*
 * Spins the object every frame at set degrees per second around its own axes, or around world axes
 * when local is false.
 */
using System;
using UnityEngine;

[Serializable]
public class SM_rotateThis : MonoBehaviour
{
    public float rotationSpeedX;
    public float rotationSpeedY;
    public float rotationSpeedZ;
    public bool local;
    private Vector3 rotationVector;

    public SM_rotateThis()
    {
        rotationSpeedX = 90;
        local = true;
        rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
    }

    public virtual void Update()
    {
        // Multiplying by deltaTime makes the turn independent of frame rate; the default of 90 on
        // X gives a quarter turn per second.
        if (local)
            transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
        if (!(local))
            transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime, Space.World);
    }
}
