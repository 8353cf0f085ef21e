/*
 * Forwards xMouseDown to amDone only when the material's alpha is exactly 1.
 */
using System;
using UnityEngine;

[Serializable]
public class doneButtonScript : MonoBehaviour
{
    public blackjackengine engine;

    public virtual void xMouseDown()
    {
        if (renderer.material.color.a == 1)
            engine.amDone();
    }
}
