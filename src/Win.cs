/// <summary>
/// Serializable record holding a score, high card, modifier array and order.
/// </summary>
[System.Serializable]
public class Win
{
	public int score;	
	public int highcard;
	public int[] mod;
	public int order;
}
