/*
 * Drives the main menu and the registration screen through clicks, keys and prefs, then checks the
 * levels loaded, the prefs written and what the menu's objects show. Each Start reloads the menu,
 * so one test can check several starting banks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The main menu and the registration screen.
public class MenuTests : GameTest
{
	[Fact]
	public void ChoosingATableWithEnoughBankLoadsItWithItsBets()
	{
		Start("AllTablesPCMac");
		Run("wait 1");
		AssertNoErrors();
		Run("click CheapTable");
		Assert.Contains("[level] Table4", Output);
		// The cheap table stores its small bet, big bet, the table bank and the in-progress flag
		// before Table4 loads.
		Assert.Equal(new[] { 5, 10, 500, 1 }, new[] { "smallBet", "bigBet", "tableBanks", "gameInProgress" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void ATableAboveTheBankIsGreyedAndDoesNothing()
	{
		Start("AllTablesPCMac");
		Run("wait 1", "click HighTable", "wait 1");
		// A new player's bank of 500 is below the high table's, so its material is swapped and the
		// click writes no bets.
		Assert.Equal("NotEnoughMoney", Find<Renderer>("HighTable").material.name);
		Assert.NotEqual("NotEnoughMoney", Find<Renderer>("CheapTable").material.name);
		Assert.DoesNotContain("[level] Table13", Output);
		Assert.False(PlayerPrefs.HasKey("smallBet"));
		AssertNoErrors();
	}

	[Fact]
	public void RejoinShowsOnlyWithAGameInProgressAndLoadsTheTable()
	{
		Start("AllTablesPCMac");
		Run("wait 1");
		Assert.Null(GameConsole.Named("Rejoin"));
		Start("AllTablesPCMac");
		// With a game in progress, Rejoin appears. Table4 is not yet loaded 0.5 s after the click
		// but is loaded a second later, and the saved seat name is kept.
		Run("pref gameInProgress 1", "pref inProgressSeat0name Ada", "wait 3", "click Rejoin", "wait 0.5");
		Assert.DoesNotContain("[level] Table4", Output);
		Run("wait 1");
		Assert.Contains("[log] loading game in progress now. It says it is... 1", Output);
		Assert.Contains("[level] Table4", Output);
		Assert.Equal("Ada", PlayerPrefs.GetString("inProgressSeat0name"));
	}

	[Fact]
	public void QuitEndsTheRun()
	{
		Start("AllTablesPCMac");
		Run("wait 3", "click Quit");
		Assert.Contains("[log] quitted", Output);
		Assert.True(Host.HasQuit);
		AssertNoErrors();
	}

	// A new player starts with 500 (SafeDoor.Start saves it as the menu starts).
	[Fact]
	public void TheSafeDoorAndChestShowTheBank()
	{
		Start("AllTablesPCMac");
		Run("wait 3");
		Assert.Equal(500, PlayerPrefs.GetInt("Bank"));
		Assert.Equal("$500", Find<GUIText>("SafeDoorAmount").text);
		Start("AllTablesPCMac");
		// The chest shows the bank at once without commas. The safe door's text is still empty at
		// 1.5 s and is filled in, with commas, a second later.
		Run("pref Bank 1234567", "wait 1.5");
		Assert.Equal("$1234567", Find<GUIText>("ChestAmount").text);
		Assert.Equal("", Find<GUIText>("SafeDoorAmount").text);
		Run("wait 1");
		Assert.Equal("$1,234,567", Find<GUIText>("SafeDoorAmount").text);
		Start("AllTablesPCMac");
		Find<OpenChest>("OpenChest").animationSpeed = Find<SafeDoor>("SafeDoor").animationSpeed = 0.5f; // 0.5 s late, then 2 s
		Run("wait 4");
		Assert.Equal(new Vector3(300f, 180f, 180f), GameConsole.Named("OpenChest").transform.eulerAngles); // lid at -120 about x
		Assert.Equal(new Vector3(0f, 240f, 0f), GameConsole.Named("SafeDoor").transform.eulerAngles);
		AssertNoErrors();
	}

	[Fact]
	public void DecorMovesAndTheOptionsToggle()
	{
		Start("AllTablesPCMac");
		Run("wait 1");
		Transform rig = GameConsole.Named("Main Camera").transform;
		float height = rig.position.y, x = rig.position.x;
		Run("key UpArrow", "key RightArrow");
		// One frame of each arrow key moves the camera half a unit up and to the right.
		Assert.Equal(height + 0.5f, rig.position.y, 3);
		Assert.Equal(x + 0.5f, rig.position.x, 1);
		Assert.Equal(5f / 30f, rig.eulerAngles.y, 3); // turns only under the arrow key's one frame
		Assert.NotEqual(500f, GameConsole.Named("Floater").transform.position.y);
		Assert.Equal(34f, GameConsole.Named("SpinningChip").transform.eulerAngles.y, 0); // 30 degrees a second, 34 frames
		Assert.NotEqual(Vector2.zero, Find<Renderer>("Water").material.mainTextureOffset);
		Assert.Equal(512f, GameConsole.Named("Logo").transform.position.x);
		// The first click on the splash hides it for good, so a later options click does not bring
		// it back.
		Run("click Splash", "click OptionsButton");
		Assert.True(GameConsole.Named("Options").activeSelf);
		Run("click OptionsButton");
		Assert.False(GameConsole.Named("Options").activeSelf);
		Run("wait 4");
		Assert.Equal(0f, Find<GUITexture>("Splash").color.a);
		Run("click OptionsButton", "wait 0.5");
		Assert.Equal(0f, Find<GUITexture>("Splash").color.a);
		Start("AllTablesPCMac");
		Run("wait 9");
		// Left alone, the splash is half faded at 9 s and has been moved off to (100, 100, 100) by
		// 14 s.
		Assert.Equal(0.5f, Find<GUITexture>("Splash").color.a);
		Run("wait 5");
		Assert.Equal(new Vector3(100f, 100f, 100f), GameConsole.Named("Splash").transform.position);
		AssertNoErrors();
	}

	[Fact]
	public void RegisterRefusesAWrongCode()
	{
		Start("Register");
		Run("wait 0.1", "type 1234-ABCD-5678-EFGH", "wait 0.1", "click Register", "wait 1");
		// The typed code stays in the field, and no Registered pref or menu load follows.
		Assert.Equal("1234-ABCD-5678-EFGH", Find<Register>("RegisterScreen").stringToEdit);
		Assert.Contains("[label] Enter your registration code here:", Output);
		Assert.False(PlayerPrefs.HasKey("Registered"));
		Assert.DoesNotContain("[level] AllTablesPCMac", Output);
		AssertNoErrors();
	}
}
