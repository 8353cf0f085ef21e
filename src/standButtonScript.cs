using System;
using UnityEngine;

[Serializable]
public class standButtonScript : MonoBehaviour
{
    public blackjackengine engine;

    /// <summary>
    /// The coroutine runs on the engine: stand hides this button at once, which would stop a
    /// coroutine of its own.
    /// </summary>
    public virtual void xMouseDown() => engine.StartCoroutine(engine.stand());
}
