/*
 * Each frame lowers the material's _AllPower float from startStr. It falls at speed times startStr
 * per second and is not clamped, so it keeps dropping below zero.
 */
using System;
using UnityEngine;

[Serializable]
public class SM_TransRimShaderFader : MonoBehaviour
{
    public float startStr;
    public float speed;

    public SM_TransRimShaderFader()
    {
        startStr = 2;
        speed = 3;
    }

    private float timeGoes;
    private float currStr;

    public virtual void Update()
    {
        // With the defaults 2 and 3, timeGoes grows by 6 per second, so the power reaches 0 after
        // one third of a second.
        timeGoes += Time.deltaTime * speed * startStr;
        currStr = startStr - timeGoes;
        renderer.material.SetFloat("_AllPower", currStr);
    }
}
