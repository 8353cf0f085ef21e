/*
 * Forwards xMouseDown to the engine's double; the @ escapes the C# keyword.
 */
using System;
using UnityEngine;

[Serializable]
public class doubleButtonScript : MonoBehaviour
{
    public blackjackengine engine;

    public virtual void xMouseDown() => engine.@double();
}
