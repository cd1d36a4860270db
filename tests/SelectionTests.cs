/*
 * Clicks through Taxi Selection and Level Selection, where prefs set before Start give each test
 * its cash, unlocked levels and rate-us flags. Taxi Selection shows one car at a time with its
 * price, pays for it from TotalEarning and saves the chosen car, while Level Selection opens only
 * unlocked levels, loads a scene by level parity and shows a rate-us panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaxiSelectionTests : Play
{
	public TaxiSelectionTests()
	{
		PlayerPrefs.SetInt("TotalEarning", 700);
		Start("Taxi Selection");
	}

	[Fact]
	public void BrowsingShowsOneCarWithItsPriceAndHidesTheArrowAtEachEnd()
	{
		Run("wait 0.1");
		Assert.Equal(" $ 700", Find("Cash").GetComponent<Text>().text);
		Assert.Null(Find("Left"));
		Run("click RightFun");
		Assert.Null(Find("Car1"));
		Assert.NotNull(Find("Car2"));
		Assert.Equal("$ 500", Find("Price2").GetComponent<Text>().text);
		Assert.NotNull(Find("Details2"));
		Assert.NotNull(Find("Left"));
		Run("click RightFun", "click RightFun");
		Assert.Null(Find("Right"));
		Run("click LeftFun", "click LeftFun", "click LeftFun");
		Assert.NotNull(Find("Car1"));
	}

	[Fact]
	public void BuyingTakesThePriceWhenThereIsEnoughCashElseShowsThePopupForTwoSeconds()
	{
		// Car 3 costs more than 700, so NoCash shows for 2 seconds and nothing is bought; car 2
		// costs 500 (700 leaves 200) and car 4 costs 1500 (1600 leaves 100), and each purchase
		// sets that car's own Vehicle pref to 1.
		Run("click RightFun", "click RightFun", "click BuyFun");
		Assert.NotNull(Find("NoCash"));
		Assert.Equal(0, Pref("Vehicle3"));
		Run("wait 2");
		Assert.Null(Find("NoCash"));
		Run("click LeftFun", "click BuyFun");
		Assert.Equal(200, Pref("TotalEarning"));
		Assert.Equal(1, Pref("Vehicle2"));
		Assert.NotNull(Find("Owned"));
		Assert.Null(Find("Buy"));
		PlayerPrefs.SetInt("TotalEarning", 1600);
		Run("click RightFun", "click RightFun", "click BuyFun");
		Assert.Equal(100, Pref("TotalEarning"));
		Assert.Equal(1, Pref("Vehicle4"));
		Assert.NotNull(Find("Owned"));
	}

	[Fact]
	public void NextSavesAnOwnedCarAndOpensLevelSelectionButNotALockedOne()
	{
		// Car 2 is not owned here, so Next keeps the scene, shows no Loading and leaves Vehicle at
		// 0.
		Run("click RightFun", "click NextBtnFun");
		Assert.Equal("Taxi Selection", Scene);
		Assert.Equal(0, Pref("Vehicle"));
		Assert.Null(Find("Loading"));
		Run("click RightFun", "click RightFun", "click NextBtnFun");
		Assert.NotNull(Find("Buy"));
		Assert.Equal("Taxi Selection", Scene);
		Run("click RightFun", "click NextBtnFun");
		Assert.Equal("Level Selection", Scene);
		Assert.Equal(1, Pref("Vehicle"));
	}

	[Fact]
	public void ExitDialogOpensAndClosesAndYesQuits()
	{
		Run("key Escape");
		Assert.NotNull(Find("Exit"));
		Run("key Escape");
		Assert.Null(Find("Exit"));
		// QuitFun opens the same exit panel as Escape, and only Yes prints quit.
		Run("click QuitFun", "click No");
		Assert.Null(Find("Exit"));
		Run("click QuitFun", "click Yes");
		Assert.Contains("quit", Output);
	}
}

public class LevelSelectionTests : Play
{
	void Open(int unlocked, int rateUs = 0, int showRateUs = 0)
	{
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		PlayerPrefs.SetInt("RateUs", rateUs);
		PlayerPrefs.SetInt("ShowRateUsPanel", showRateUs);
		PlayerPrefs.SetInt("Vehicle", 1);
		Start("Level Selection");
	}

	[Fact]
	public void OpensTheUnlockedLevelsAndLoadsTheSceneOfTheLevelsParity()
	{
		Open(3);
		Assert.True(Find("Level3").GetComponent<Button>().interactable);
		Assert.Null(Find("Lock3"));
		// Only the highest unlocked level bubbles, and a locked level keeps its Lock overlay and
		// ignores LoadLevel.
		Assert.True(Find("Level3").GetComponent<BubbleFast>().enabled);
		Assert.False(Find("Level2").GetComponent<BubbleFast>().enabled);
		Assert.False(Find("Level4").GetComponent<Button>().interactable);
		Assert.NotNull(Find("Lock4"));
		Run("click LoadLevel 4");
		Assert.Equal("Level Selection", Scene);
		Run("click LoadLevel 2");
		Assert.Equal("Chasing", Scene);
		Assert.Equal(2, Pref("Level"));
		Open(3);
		Run("click LoadLevel 3");
		Assert.Equal("Prisnor Transporter", Scene);
	}

	[Fact]
	public void BackAndEscapeGoToTaxiSelection()
	{
		Open(1);
		Run("click BackButton");
		Assert.Equal("Taxi Selection", Scene);
		Open(1);
		Run("key Escape");
		Assert.Equal("Taxi Selection", Scene);
	}

	[Fact]
	public void RateUsPanelShowsAfterNextAndItsButtonsWork()
	{
		// With ShowRateUsPanel set, the panel appears between 0.7 and 0.8 seconds after the scene
		// starts, and closing it clears the flag.
		Open(3, showRateUs: 1);
		Run("wait 0.7");
		Assert.Null(Find("RateUs"));
		Run("wait 0.1");
		Assert.NotNull(Find("RateUs"));
		Run("click rateUsBtn", "click MoreAppBtn");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.PolicePetrolCrime", Output);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Output);
		Run("key Escape");
		Assert.Null(Find("RateUs"));
		Assert.Equal("Level Selection", Scene);
		Assert.Equal(0, Pref("ShowRateUsPanel"));
	}

	[Theory]
	[InlineData(0, 3, true)]
	[InlineData(1, 4, true)]
	[InlineData(1, 3, false)]
	public void RateUsRule(int rateUs, int unlocked, bool shown)
	{
		Open(unlocked, rateUs, 1);
		Run("wait 1");
		Assert.Equal(shown, Find("RateUs") != null);
		if (shown)
		{
			Run("click Later");
			Assert.Null(Find("RateUs"));
		}
	}
}
