/*
 * A betting chip that handles clicks through xMouseDown. A control chip adds its amount to the
 * engine. Any other chip takes its amount back, slides away and destroys itself. It uses the same
 * ten-frame glide as the card, but in local coordinates.
 */
using System;
using UnityEngine;

[Serializable]
public class chipButtonScript : MonoBehaviour
{
    public blackjackengine engine;
    public int amount;
    public bool isControl;
    public float targetY;
    public float moveDistance;

    public chipButtonScript()
    {
        amount = 1;
    }

    public int currentIteration;

    public float startLocation;
    public Vector3 startLocation3;
    public Vector3 moveIncrement;

    public virtual void Start()
    {
        // The engine is looked up at Start, which replaces any engine set beforehand.
        engine = (blackjackengine)FindObjectOfType(typeof(blackjackengine));
        // startLocation keeps only the height, while startLocation3 keeps the whole local
        // position.
        startLocation = transform.localPosition.y;
        startLocation3 = transform.localPosition;
    }

    public virtual void xMouseDown()
    {
        if (isControl)
            engine.addAmount(amount);
        else
        {
            engine.removeAmount(amount);
            // The chip slides toward local (2, -500, -4) in ten frames. The one-second delay on
            // Destroy leaves time for the slide.
            moveToHere(new Vector3(2, -500, -4));
            Destroy(gameObject, 1);
        }
    }

    public virtual void notControl()
    {
        // Switches the chip from adding its amount to removing it on the next click.
        isControl = false;
    }

    public virtual void moveToHere(Vector3 newLocation)
    {
        // Steps are in the parent's space because localPosition is used throughout.
        moveIncrement = (newLocation - transform.localPosition) / 10;
        startLocation3 = transform.localPosition;
        currentIteration = 0;
    }

    public virtual void moveHere(float yLocation)
    {
        moveToHere(new Vector3(transform.localPosition.x, yLocation, transform.localPosition.z));
    }

    public virtual void Update()
    {
        if (currentIteration != 10) moveMe();
        else
        {
            moveDistance = 0;
        }
    }

    public virtual void moveMe()
    {
        if (currentIteration < 10)
        {
            currentIteration++;
            transform.localPosition = startLocation3 + (moveIncrement * currentIteration);
        }
    }
}
