/// <summary>
/// Serializable card with an integer value and an integer face.
/// </summary>
[System.Serializable]
public class PlayingCardObject{
	public int value;
	public int face;
}
