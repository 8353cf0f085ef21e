using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows an amount as a pile of chip objects cloned from chipPrefab, largest denomination at the
/// bottom, stacked upward from this object's position. Chips are named after their value (e.g.
/// "Chip 25"). Each chip has the prefab's Rigidbody, for CardAttractor to push.
/// </summary>
[System.Serializable]
public class ChipStack : MonoBehaviour
{
	public GameObject chipPrefab; // the chip, cloned once per chip shown
	public GameObject shadow; // hidden by hideShadow, may be empty
	public float chipHeight = 0.1f; // rise from one chip to the next

	// The blackjack chips' denominations.
	static int[] values = { 100000, 10000, 1000, 100, 25, 5, 1 };

	List<GameObject> chips = new List<GameObject>(); // chips piled here, raining ones included
	List<GameObject> falling = new List<GameObject>(); // raining chips still in the air
	List<Vector3> landing = new List<Vector3>(); // where each of those comes to rest

	/// <summary>
	/// Drops raining chips 30 chip heights a second until they reach their place in the pile.
	/// </summary>
	public virtual void Update()
	{
		for (int i = falling.Count - 1; i >= 0; i--)
		{
			if (falling[i])
			{
				Vector3 p = falling[i].transform.position - Vector3.up * (30 * chipHeight * Time.deltaTime);
				if (p.y > landing[i].y)
				{
					falling[i].transform.position = p;
					continue;
				}
				falling[i].transform.position = landing[i];
			}
			falling.RemoveAt(i);
			landing.RemoveAt(i);
		}
	}

	/// <summary>
	/// Piles chips for amount on top of this stack's chips, tagged "ChipsInPot" when inPot, else
	/// "Chip". 1234 gives 1000, 100, 100, 25, 5, 1, 1, 1, 1. Zero or less adds nothing.
	/// </summary>
	public virtual void addChips(int amount, bool inPot)
	{
		chips.RemoveAll(c => !c);
		pile(amount, transform.position, chips.Count, inPot ? "ChipsInPot" : "Chip", chips);
	}

	/// <summary>
	/// Destroys every chip this stack made, then shows exactly amount, tagged "Chip".
	/// </summary>
	public virtual void setAmount(int amount)
	{
		clear();
		addChips(amount, false);
	}

	/// <summary>
	/// The pairs prize: 500 as twenty 25 chips falling from above onto the pile.
	/// </summary>
	public virtual void letItRain()
	{
		rain(500, 25);
	}

	/// <summary>
	/// The fours prize: 2000 as twenty 100 chips falling from above onto the pile.
	/// </summary>
	public virtual void letItRain2k()
	{
		rain(2000, 100);
	}

	public virtual void hideShadow()
	{
		if (shadow)
			shadow.SetActive(false);
	}

	/// <summary>
	/// Pays out a pot: its chips go, and a pile of amounts[i] appears at positions[i], tagged
	/// "ChipsInPot" so that the end of the hand (Server.hideLosers) clears them and the next
	/// collection does not pull them in.
	/// </summary>
	public virtual void splitPot(int[] amounts, Vector3[] positions)
	{
		clear();
		for (int i = 0; i < amounts.Length && i < positions.Length; i++)
			pile(amounts[i], positions[i], 0, "ChipsInPot", null);
	}

	void clear()
	{
		for (int i = 0; i < chips.Count; i++)
			if (chips[i])
				Destroy(chips[i]);
		chips.Clear();
		falling.Clear();
		landing.Clear();
	}

	void rain(int worth, int chipValue)
	{
		chips.RemoveAll(c => !c);
		for (int i = 0; i < worth / chipValue; i++)
		{
			// Each chip starts higher than the one before, so they land one after another.
			Vector3 rest = transform.position + Vector3.up * (chipHeight * chips.Count);
			GameObject chip = makeChip(System.Array.IndexOf(values, chipValue), rest + Vector3.up * (chipHeight * (40 + 2 * i)), "Chip");
			chips.Add(chip);
			falling.Add(chip);
			landing.Add(rest);
		}
	}

	// Puts chips for amount at 'at', starting 'count' chips up.
	void pile(int amount, Vector3 at, int count, string tagName, List<GameObject> into)
	{
		for (int d = 0; d < values.Length; d++)
			for (; amount >= values[d]; amount -= values[d])
			{
				GameObject chip = makeChip(d, at + Vector3.up * (chipHeight * count++), tagName);
				if (into != null)
					into.Add(chip);
			}
	}

	GameObject makeChip(int d, Vector3 at, string tagName)
	{
		GameObject chip = (GameObject)Instantiate(chipPrefab, at, chipPrefab.transform.rotation);
		chip.name = chipPrefab.name + " " + values[d];
		chip.tag = tagName;
		return chip;
	}
}
