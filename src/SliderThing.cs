using UnityEngine;

/// <summary>
/// The raise slider on the player's raiseTrack. It keeps the amount the player will bet, shows
/// it in the seat's raiseAmount as "$" and digits (playerBet reads it back that way) and moves
/// the seat's raiseSlider knob along the track: the least allowed amount at the track's left end,
/// the seat's whole stack (balance plus what it has bet this round) at the right end. Amounts are
/// whole bets for the round, as open and raise take them.
/// </summary>
[System.Serializable]
public class SliderThing : MonoBehaviour
{
	public SeatAvatar seat;
	public int amount;
	public int leastAmount;

	/// <summary>
	/// A raise is at least the bet to answer plus one base bet.
	/// </summary>
	public virtual void reset(int currentBet)
	{
		leastAmount = currentBet + seat.baseBetAmount;
		setAmount(leastAmount);
	}

	/// <summary>
	/// An opening bet is at least the round's bet.
	/// </summary>
	public virtual void resetOpen(int currentBet)
	{
		leastAmount = currentBet;
		setAmount(leastAmount);
	}

	public virtual void maxOut()
	{
		setAmount(seat.myBalance + seat.myBet);
	}

	public virtual void increase()
	{
		setAmount(amount + seat.baseBetAmount);
	}

	public virtual void decrease()
	{
		setAmount(amount - seat.baseBetAmount);
	}

	/// <summary>
	/// Keeps the amount between the least amount and the whole stack; a stack below the least
	/// amount allows only the whole stack.
	/// </summary>
	public virtual void setAmount(int newAmount)
	{
		int most = seat.myBalance + seat.myBet;
		int least = Mathf.Min(leastAmount, most);
		amount = Mathf.Max(least, Mathf.Min(newAmount, most));
		seat.raiseAmount.text = "$" + amount;

		// The track runs along its own x axis, localScale.x long, centred on its position.
		float along = 1;
		if (most > least)
			along = (float)(amount - least) / (most - least);
		Transform knob = seat.raiseSlider.transform;
		float now = Vector3.Dot(knob.position - transform.position, transform.right);
		knob.position = knob.position + transform.right * ((along - 0.5f) * transform.localScale.x - now);
	}
}
