/// <summary>
/// Serializable holder for one array of playing cards forming a hand.
/// </summary>
[System.Serializable]
public class FullHand{
	public PlayingCardObject[] cards;
}
