/*
 * Starts Game Over from the prefs a finished level would leave, and checks the panel shown, the
 * reward and unlock added, where each button leads and which ad runs on each turn.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : Play
{
	/// <summary>
	/// Time, TotalEarning and Vehicle are fixed at 42, 100 and 1, so the time reads 42 Sec and
	/// every total starts from 100.
	/// </summary>
	void Open(string outcome, int level, int unlocked = 1, int earning = 0)
	{
		PlayerPrefs.SetString("GameOver", outcome);
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		PlayerPrefs.SetInt("Earning", earning);
		PlayerPrefs.SetInt("Time", 42);
		PlayerPrefs.SetInt("TotalEarning", 100);
		PlayerPrefs.SetInt("Vehicle", 1);
		Start("Game Over");
	}

	[Fact]
	public void ShowsTheOutcomeAddsTheRewardAndUnlocksTheNextLevel()
	{
		Open("LevelCompleted", 3, 3, 300);
		Assert.NotNull(Find("Complete"));
		Assert.Null(Find("Crash"));
		Assert.Equal("42 Sec", Find("Time").GetComponent<Text>().text);
		Assert.Equal("$ 300", Find("Reward").GetComponent<Text>().text);
		// 100 already saved plus the 300 reward gives 400, and completing level 3 with 3 unlocked
		// raises the unlock to 4.
		Assert.Equal(400, Pref("TotalEarning"));
		Assert.Equal(4, Pref("UnlockedLevel"));
		Assert.True(Find("Next").GetComponent<bubbleEffect>().enabled);
		Run("click NextBtnFun");
		Assert.Equal("Level Selection", Scene);
		Run("wait 0.8");
		Assert.NotNull(Find("RateUs"));
		// Replaying level 2 with 4 already unlocked leaves the unlock at 4.
		Open("LevelCompleted", 2, 4);
		Assert.Equal(4, Pref("UnlockedLevel"));
	}

	[Theory]
	[InlineData("Crash", "Crash")]
	[InlineData("TimeUp", "TimeUp")]
	public void ALostLevelShowsItsPanelAndOffersARestart(string outcome, string panel)
	{
		Open(outcome, 3);
		Assert.NotNull(Find(panel));
		Assert.Null(Find("Complete"));
		Assert.True(Find("Restart").GetComponent<bubbleEffect>().enabled);
		Assert.Equal(100, Pref("TotalEarning"));
	}

	[Fact]
	public void TheLastLevelDisablesNextAndUnlocksNothingPastIt()
	{
		Open("LevelCompleted", 10, 10, 50);
		// On level 10 Next is greyed to half alpha, the unlock stays at 10, and a click on Next
		// stays in Game Over.
		Assert.False(Find("Next").GetComponent<Button>().interactable);
		Assert.Equal(0.5f, Find("Next").GetComponent<Image>().color.a);
		Assert.Equal(10, Pref("UnlockedLevel"));
		Run("click NextBtnFun");
		Assert.Equal("Game Over", Scene);
		Run("key Escape");
		Assert.Equal("Level Selection", Scene);
		Assert.DoesNotContain("error", Output);
		Assert.True(Find("Level10").GetComponent<BubbleFast>().enabled);
	}

	[Theory]
	[InlineData(1, "Prisnor Transporter")]
	[InlineData(2, "Chasing")]
	public void RestartReplaysTheLevelAndHomeGoesToTaxiSelection(int level, string scene)
	{
		Open("Crash", level);
		Run("click RestartBtnFun");
		Assert.Equal(scene, Scene);
		Open("Crash", level);
		Run("click HomeBtnFun");
		Assert.Equal("Taxi Selection", Scene);
	}

	[Theory]
	[InlineData(0, "ad unity", 1)]
	[InlineData(1, "ad admob", 2)]
	[InlineData(2, "ad chartboost", 0)]
	[InlineData(5, null, 5)]
	public void AdsTakeTurns(int turn, string ad, int next)
	{
		PlayerPrefs.SetInt("gads", turn);
		Open("Crash", 1);
		Assert.Equal(ad != null, Output.Contains("ad "));
		if (ad != null)
			Assert.Contains(ad, Output);
		Assert.Equal(next, Pref("gads"));
	}
}
