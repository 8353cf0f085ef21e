/*
 * Forwards xMouseDown clicks to the assigned engine's split.
 */
using System;
using UnityEngine;

[Serializable]
public class splitButtonScript : MonoBehaviour
{
    public blackjackengine engine;

    public virtual void xMouseDown() => engine.split();
}
