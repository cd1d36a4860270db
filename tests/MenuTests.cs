/*
 * Taps screen points, presses Escape and waits in the Main Menu and Vehicle Selection scenes, then
 * checks the printed output, the scene and the dialog positions after each step.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	public MainMenuTests() => Start("Main Menu");

	[Fact]
	public void ButtonsOpenTheStorePageSendFeedbackAndTheExitDialogSlides()
	{
		// A tap at 10 10 hits nothing, so the output holds only the scene line printed on start.
		Run("tap 10 10");
		Assert.Equal("scene Main Menu\n", Output);
		Run("tap 0 0", "tap 0 -2");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Developer", Output);
		Assert.Contains("android com.oas.emailcompose.EmailActivity.sendEmail(Garbage Truck Simulator, com.example.garbagetrucksimulator,  1, 1.0 , support@feedback.example)", Output);
		Run("key Escape");
		// Dialog heights are read right after each tap with no wait, so each slide has already
		// ended.
		Assert.Equal(-10f, Find("ExitDialog").transform.position.y);
		Run("tap 2 -10");
		Assert.Equal(-15f, Find("ExitDialog").transform.position.y);
		Run("tap -2 -15");
		Assert.EndsWith("quit\n", Output);
	}

	[Fact]
	public void PlayShowsLoadingThenOpensVehicleSelection()
	{
		Run("tap 0 2", "wait 1.9");
		Assert.NotNull(Find("Loading"));
		Run("wait 0.1");
		Assert.Equal("Vehicle Selection", Scene);
	}
}

public class VehicleSelectionTests : Play
{
	void Open(int cash)
	{
		PlayerPrefs.SetInt("TotalEarning", cash);
		Start("Vehicle Selection");
		Run("wait 0.02");
	}

	[Fact]
	public void ArrowsBrowseUpToEachEndAndSelectSavesTheShownVehicle()
	{
		Open(800);
		Assert.Equal(" $ 800", Find("Cash").GetComponent<TextMesh>().text);
		Assert.Null(Find("Left"));
		// The first left tap at car 1 does nothing; four right taps then reach Car4, where the
		// Right arrow is hidden.
		Run("tap -4 0", "tap 4 0", "tap 4 0", "tap 4 0", "tap 4 0");
		Assert.NotNull(Find("Car4"));
		Assert.Null(Find("Right"));
		Run("tap -4 0");
		Assert.NotNull(Find("Car3"));
		Assert.Null(Find("Car4"));
		Run("tap 4 3");
		Assert.Equal("Level Selection", Scene);
		Assert.Equal(3, Pref("Vehicle"));
		Open(800);
		Run("tap -4 3");
		Assert.Equal("Main Menu", Scene);
	}

	[Theory]
	[InlineData(500, 500)]
	[InlineData(501, 1)]
	public void UnlockYesBuysOnlyWithMoreCashThanThePrice(int cash, int left)
	{
		Open(cash);
		// The dialog is moved to y -1 first so that its buttons sit where the taps land.
		Run("tap 4 0", "move UnlockDialog 0 -1 0", "tap -2 -1");
		Assert.Equal(left, Pref("TotalEarning"));
		Assert.Equal(-8f, Find("UnlockDialog").transform.position.y);
	}

	[Fact]
	public void DialogButtonsSlideTheirDialogsOut()
	{
		Open(0);
		Run("move UnlockDialog 0 -1 0", "tap 2 -1", "move CashDialog 0 -1 0", "tap 0 -1");
		Assert.Equal(-8f, Find("UnlockDialog").transform.position.y);
		Assert.Equal(-8f, Find("CashDialog").transform.position.y);
	}
}
