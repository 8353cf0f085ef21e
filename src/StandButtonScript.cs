using System;
using UnityEngine;

[Serializable]
public class standButtonScript : MonoBehaviour
{
    public blackjackengine engine;

    /// <summary>
    /// The coroutine belongs to this button and stops if the button is disabled.
    /// </summary>
    public virtual void xMouseDown() => StartCoroutine(engine.stand());
}
