/*
 * Builds chip stacks on the blackjack pot and reads them back by tag and by the value after the
 * "Chip " prefix of each chip's name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// ChipStack on the blackjack table's pot, as the program builds it.
public class ChipStackTests : GameTest
{
	static ChipStack Pot()
	{
		Start("Blackjack");
		Run("wait 1");
		return Find<ChipStack>("PotStack");
	}

	static string Chips(string tag)
	{
		// Substring(5) removes "Chip ", leaving the value.
		return string.Join(",", GameObject.FindGameObjectsWithTag(tag).Select(chip => chip.name.Substring(5)));
	}

	[Fact]
	public void APotAmountBecomesTheLargestChipsTaggedForTheAttractor()
	{
		Pot().addChips(1234, true);
		// Largest chips first: 1000 + 2 × 100 + 25 + 5 + 4 × 1 = 1234.
		Assert.Equal("1000,100,100,25,5,1,1,1,1", Chips("ChipsInPot"));
		Assert.Equal("", Chips("Chip"));
	}

	[Fact]
	public void SetAmountReplacesWhatWasShown()
	{
		ChipStack pot = Pot();
		pot.addChips(1234, true);
		pot.setAmount(30);
		Run("wait 0.1");
		Assert.Equal("", Chips("ChipsInPot"));
		Assert.Equal("25,5", Chips("Chip"));
	}

	[Fact]
	public void SplitPotLeavesEachWinnersShareAtItsPosition()
	{
		ChipStack pot = Pot();
		pot.addChips(100, true);
		pot.splitPot(new[] { 50, 26 }, new[] { new Vector3(-5f, 0f, 0f), new Vector3(5f, 0f, 0f) });
		Run("wait 0.1");
		GameObject[] chips = GameObject.FindGameObjectsWithTag("ChipsInPot");
		Assert.Equal("25,25", string.Join(",", chips.Where(c => c.transform.position.x == -5f).Select(c => c.name.Substring(5))));
		// 50 becomes 25 + 25 and 26 becomes 25 + 1, and the four new chips replace the single 100
		// that was in the pot.
		Assert.Equal("25,1", string.Join(",", chips.Where(c => c.transform.position.x == 5f).Select(c => c.name.Substring(5))));
		Assert.Equal(4, chips.Length);
	}
}
