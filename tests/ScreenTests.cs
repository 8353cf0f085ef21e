/*
 * Runs the Winner, Millions and Scoring screens and counts the scene objects they create by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The winner screen, the millions safe and the scoring workbench.
public class ScreenTests : GameTest
{
	static int Chips(string name) { return Host.SceneObjects().Count(o => o.name == name); }

	[Fact]
	public void WinnerPoursTheBankOutAsChips()
	{
		Start("Winner");
		Run("pref Bank 12345", "load Winner", "wait 0.5");
		Assert.Equal(0, Chips("Chip 10000"));
		Run("wait 1");
		Assert.False(GameConsole.Named("LoserGraphics").activeSelf);
		// 12345 = 10000 + 2 × 1000 + 3 × 100 + 25 + 4 × 5, with no 1 or 100000 chips and none
		// shown in the first 0.5 s.
		Assert.Equal(new[] { 1, 2, 3, 1, 4, 0, 0 }, new[] { "10000", "1000", "100", "25", "5", "1", "100000" }.Select(v => Chips("Chip " + v)));
		AssertNoErrors();
	}

	[Fact]
	public void MillionsOpensTheDoorAndCountsTheMoneyUp()
	{
		Start("Millions");
		Run("wait 1.2");
		Assert.Equal(240f, GameConsole.Named("SafeDoor").transform.eulerAngles.y, 1);
		Assert.Equal("$10,000", Find<TextMesh>("MillionsAmount").text);
		Run("key UpArrow", "key UpArrow", "wait 1");
		SafeDoorForMillions door = Find<SafeDoorForMillions>("SafeDoor");
		// Two Up presses from 1 give speed 3, and three Down presses stop at 1, not below.
		Assert.Equal(3, door.speed);
		Run("key DownArrow", "key DownArrow", "key DownArrow");
		Assert.Equal(1, door.speed);
		Assert.Equal(door.formatCurrency(door.amount), Find<TextMesh>("MillionsAmount").text);
		// Each "Money(Clone)" object stands for 10000 of the counted amount.
		Assert.Equal(Chips("Money(Clone)") * 10000f, door.amount);
		AssertNoErrors();
	}

	[Fact]
	public void WorkbenchScoresTypedCardsAndResetClearsThem()
	{
		Start("Scoring");
		// Seven typed letters score as four aces with a king kicker.
		Run("wait 0.1", "text CommandString MZmzLYl", "click Score");
		Assert.Contains("[log] Score is 116", Output);
		Assert.Equal("tml----|MZmzL|Four of a Kind|116", Find<GUIText>("ScoreString").text);
		Find<GUITexture>("Square3").color = Color.red;
		Run("click Reset");
		Assert.Equal("", Find<GUIText>("CommandString").text);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), Find<GUITexture>("Square3").color);
		AssertNoErrors();
	}
}
