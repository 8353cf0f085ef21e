/*
 * Runs the engine's hit coroutine on this button, so the coroutine stops if this object is
 * deactivated.
 */
using System;
using UnityEngine;

[Serializable]
public class hitButtonScript : MonoBehaviour
{
    public blackjackengine engine;

    public virtual void xMouseDown() => StartCoroutine(engine.hit());
}
