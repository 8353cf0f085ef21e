/*
 * Drives a card on the table. reset parks it high with empty text, moveToHere and moveHere start a
 * glide that Update plays over ten frames, and conceal and reveal tint its CardBack child. setCard
 * turns a one-letter code into the rank shown on the card.
 */
using System;
using UnityEngine;

[Serializable]
public class card : MonoBehaviour
{
    public TextMesh displayText;
    public Vector3 startingLocation;
    public bool isControl;
    public float targetY;
    public float moveDistance;
    
    /// <summary>
    /// Step counter for the glide: 0 to 9 means a move is under way, 10 means idle.
    /// </summary>
    public int currentIteration;

    public float startLocation;
    public Vector3 startLocation3;
    /// <summary>
    /// One tenth of the distance from the start point to the target.
    /// </summary>
    public Vector3 moveIncrement;

    public virtual void Start()
    {
        // Records the placed position before reset moves the card away.
        startingLocation = transform.position;
        reset();
    }

    public virtual void reset()
    {
        displayText.text = String.Empty;
        // Parks the card at y 700 and sets the counter to 10, so Update does not move it until a
        // new target is given.
        transform.position = new Vector3(0, 700, 0);
        startLocation3 = new Vector3(0, 700, 0);
        currentIteration = 10;
    }

    public virtual void conceal()
    {
        // Find searches direct children by name, so a card without a CardBack child fails here.
        Transform cardBack = transform.Find("CardBack");
        // Only the tint of the CardBack material changes; reveal sets it back to white.
        cardBack.gameObject.renderer.material.color = Color.black;
    }

    public virtual void reveal()
    {
        Transform cardBack = transform.Find("CardBack");
        cardBack.gameObject.renderer.material.color = Color.white;
    }

    public virtual void moveToHere(Vector3 newLocation)
    {
        // Example: going from y 700 to y 100 gives a step of -60, so after five frames the card is
        // at y 400.
        moveIncrement = (newLocation - transform.position) / 10;
        // Each frame's position is worked out from this start point, not added onto the last one.
        // A new call during a move restarts from wherever the card is.
        startLocation3 = transform.position;
        currentIteration = 0;
    }

    public virtual void moveHere(float yLocation)
    {
        // Keeps x and z and changes only the height.
        moveToHere(new Vector3(transform.position.x, yLocation, transform.position.z));
    }

    public virtual void Update()
    {
        // Moves one step per frame, so a glide always lasts ten frames whatever the frame time.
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
            // At step 10 the card lands exactly on the target, since ten steps make up the full
            // offset.
            transform.position = startLocation3 + (moveIncrement * currentIteration);
        }
    }

    public virtual void setCard(System.String theText)
    {
        CardScore(theText);
    }

    /// <summary>
    /// Letters A to Z and a to z fall into four runs of thirteen, each showing 2 to 10, J, Q, K, A;
    /// for example "N" shows "2" again. Any other string, including empty or longer ones, shows
    /// "0".
    /// </summary>
    public virtual void CardScore(string c)
    {
        switch (c)
        {
            case "A": displayText.text = "2"; break;
            case "B": displayText.text = "3"; break;
            case "C": displayText.text = "4"; break;
            case "D": displayText.text = "5"; break;
            case "E": displayText.text = "6"; break;
            case "F": displayText.text = "7"; break;
            case "G": displayText.text = "8"; break;
            case "H": displayText.text = "9"; break;
            case "I": displayText.text = "10"; break;
            case "J": displayText.text = "J"; break;
            case "K": displayText.text = "Q"; break;
            case "L": displayText.text = "K"; break;
            case "M": displayText.text = "A"; break;
            case "N": displayText.text = "2"; break;
            case "O": displayText.text = "3"; break;
            case "P": displayText.text = "4"; break;
            case "Q": displayText.text = "5"; break;
            case "R": displayText.text = "6"; break;
            case "S": displayText.text = "7"; break;
            case "T": displayText.text = "8"; break;
            case "U": displayText.text = "9"; break;
            case "V": displayText.text = "10"; break;
            case "W": displayText.text = "J"; break;
            case "X": displayText.text = "Q"; break;
            case "Y": displayText.text = "K"; break;
            case "Z": displayText.text = "A"; break;
            case "a": displayText.text = "2"; break;
            case "b": displayText.text = "3"; break;
            case "c": displayText.text = "4"; break;
            case "d": displayText.text = "5"; break;
            case "e": displayText.text = "6"; break;
            case "f": displayText.text = "7"; break;
            case "g": displayText.text = "8"; break;
            case "h": displayText.text = "9"; break;
            case "i": displayText.text = "10"; break;
            case "j": displayText.text = "J"; break;
            case "k": displayText.text = "Q"; break;
            case "l": displayText.text = "K"; break;
            case "m": displayText.text = "A"; break;
            case "n": displayText.text = "2"; break;
            case "o": displayText.text = "3"; break;
            case "p": displayText.text = "4"; break;
            case "q": displayText.text = "5"; break;
            case "r": displayText.text = "6"; break;
            case "s": displayText.text = "7"; break;
            case "t": displayText.text = "8"; break;
            case "u": displayText.text = "9"; break;
            case "v": displayText.text = "10"; break;
            case "w": displayText.text = "J"; break;
            case "x": displayText.text = "Q"; break;
            case "y": displayText.text = "K"; break;
            case "z": displayText.text = "A"; break;
            default: displayText.text = "0"; break;
        }
    }
}
