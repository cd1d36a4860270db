/*
 * Starts level scenes by parity, odd levels in Prisnor Transporter and even ones in Chasing, and
 * drives them with wait, move, hit, click and key commands. The tests follow a level from spawn
 * and countdown through pickup, drop-off and reward, or through a crash or time-up, then check the
 * pause, exit and restart panels, the siren lights and what each graphics setting turns on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests : Play
{
	void StartLevel(int level, int vehicle = 1, int settings = 0)
	{
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("Vehicle", vehicle);
		PlayerPrefs.SetInt("Settings", settings);
		Start(level % 2 == 1 ? "Prisnor Transporter" : "Chasing");
	}

	static string Timer => Find("Timer").GetComponent<Text>().text;
	static bool Lit(string light) => Find(light).GetComponent<Light>().enabled;

	[Theory]
	[InlineData(1, 2, 1, " 1:29")]
	[InlineData(4, 1, 2, " 2:59")]
	[InlineData(10, 4, 5, " 6:39")]
	public void LevelStartsWithTheSavedVehicleAtTheSpawnPointOfItsPairAndItsCountdown(int level, int vehicle, int spawn, string timer)
	{
		StartLevel(level, vehicle);
		Run("wait 0.02");
		Assert.Equal(Find("Spawn" + spawn).transform.position.ToString(), Find("Vehicle" + vehicle).transform.position.ToString());
		for (int i = 1; i <= 5; i++)
			Assert.Equal(i == spawn, Find("Spawn" + i) != null);
		Assert.Equal(timer, Timer);
		if (level == 1)
		{
			// Below a minute the timer shows seconds: 89 minus the 31 seconds waited leaves 58.
			Run("wait 31");
			Assert.Equal(" 58 Sec", Timer);
		}
	}

	[Fact]
	public void TransportPicksUpThenDropsOffAndCompletesTheLevel()
	{
		StartLevel(3, 2);
		// Reaching the drop-off at z 40 before the pickup at z 20 ends nothing, so the level is
		// still running.
		Run("move Vehicle2 200 0 40", "wait 7");
		Assert.Equal("Prisnor Transporter", Scene);
		Run("move Vehicle2 200 0 20", "wait 0.02");
		// At the pickup the vehicle is held kinematic for about 3 seconds while the prisoner
		// boards, then Pick2 is removed and the vehicle is freed.
		Assert.True(Find("Vehicle2").GetComponent<Rigidbody>().isKinematic);
		Assert.NotNull(Find("End2"));
		Run("wait 2.88");
		Assert.NotNull(Find("Prisoner"));
		Run("wait 0.1");
		Assert.Null(Find("Prisoner"));
		Assert.Null(Find("Pick2"));
		Assert.False(Find("Vehicle2").GetComponent<Rigidbody>().isKinematic);
		Run("move Vehicle2 200 0 40", "wait 2");
		Assert.NotNull(Find("Dropped"));
		Run("wait 3.9");
		Assert.Equal("Prisnor Transporter", Scene);
		Run("wait 0.3");
		Assert.Equal("Game Over", Scene);
		Assert.Equal("LevelCompleted", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(300, Pref("Earning"));
		Assert.Equal(133, Pref("Time"));
	}

	[Theory]
	[InlineData(10, 0, 450)]
	[InlineData(5, 0, 350)]
	[InlineData(1, 0, 150)]
	[InlineData(1, 72, 50)]
	public void RewardBandsFollowTheSecondsLeft(int level, int waitFirst, int earning)
	{
		StartLevel(level);
		// The pickup and drop-off x moves by 100 per pair of levels: level 5 gives ((5 - 1) / 2 +
		// 1) * 100 = 300, and level 10 gives 500.
		int x = ((level - 1) / 2 + 1) * 100;
		Run("wait " + waitFirst, $"move Vehicle1 {x} 0 20", "wait 3.1", $"move Vehicle1 {x} 0 40", "wait 6.2");
		Assert.Equal("LevelCompleted", PlayerPrefs.GetString("GameOver"));
		// Finishing at once pays 150, 350 and 450 on levels 1, 5 and 10; idling 72 seconds first
		// on level 1 cuts the pay to 50.
		Assert.Equal(earning, Pref("Earning"));
	}

	[Fact]
	public void CrashAndTimeUpEndTheLevel()
	{
		StartLevel(1);
		Run("wait 10.5", "hit Vehicle1");
		Assert.Equal("Game Over", Scene);
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		// Time holds the seconds left: 89 shown, minus about 10.5 waited, saves 79, while a
		// time-up saves 0.
		Assert.Equal(79, Pref("Time"));
		StartLevel(1);
		Run("wait 78.9");
		// The warning, a bubbling red timer plus the Warning object, starts between 78.9 and 79.1
		// seconds into level 1.
		Assert.False(Find("Timer").GetComponent<bubbleEffect>().enabled);
		Assert.Null(Find("Warning"));
		Run("wait 0.2");
		Assert.True(Find("Timer").GetComponent<bubbleEffect>().enabled);
		Assert.Equal(Color.red, Find("Timer").GetComponent<Text>().color);
		Assert.NotNull(Find("Warning"));
		Run("wait 11");
		Assert.Equal("Game Over", Scene);
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(0, Pref("Time"));
	}

	[Fact]
	public void PauseAndExitPanelsStopTheClockAndResumeIt()
	{
		StartLevel(1);
		Run("wait 0.02", "click PauseBtnFun", "wait 5");
		Assert.NotNull(Find("Pause"));
		Assert.Equal(" 1:29", Timer);
		Assert.True(Camera.main.GetComponent<AudioSource>().mute);
		Assert.False(PoliceLights.instance.activeLight);
		Assert.EndsWith("ad unity\n", Output);
		// Each opening of the pause panel shows the next ad in the rotation.
		Run("key Escape", "click PauseBtnFun", "click Resume");
		Assert.EndsWith("ad admob\n", Output);
		Assert.Null(Find("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Camera.main.GetComponent<AudioSource>().mute);
		Assert.True(PoliceLights.instance.activeLight);
		Run("key Escape");
		Assert.NotNull(Find("Exit"));
		// The exit panel sets the time scale to 0.001, and No restores it to 1.
		Assert.Equal(0.001f, Time.timeScale);
		Run("key Escape");
		Assert.Null(Find("Exit"));
		Run("key Escape", "click No");
		Assert.Null(Find("Exit"));
		Assert.Equal(1f, Time.timeScale);
		Run("key Escape", "click Yes");
		Assert.Equal("Taxi Selection", Scene);
		StartLevel(1);
		Run("click Home");
		Assert.Equal("Taxi Selection", Scene);
	}

	[Fact]
	public void RestartReloadsTheLevelWithItsClockReset()
	{
		StartLevel(2);
		Run("wait 5", "click PauseBtnFun", "click Restart", "wait 0.02");
		Assert.Equal("Chasing", Scene);
		Assert.Equal(" 1:49", Timer);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SirenSwitchesThePoliceLightsThatFlashInTurn()
	{
		StartLevel(1);
		Run("wait 0.1");
		bool red = Lit("Red1");
		Assert.NotEqual(red, Lit("Blue1"));
		Run("wait 0.26");
		Assert.NotEqual(red, Lit("Red1"));
		Run("click SierenOn");
		Assert.NotNull(Find("SirenOff"));
		Assert.Null(Find("SirenOn"));
		// Turning the siren off puts both lights out, and a pause followed by a resume does not
		// relight them.
		Assert.False(Lit("Red1") || Lit("Blue1"));
		Run("click PauseBtnFun", "click Resume", "wait 0.5");
		Assert.False(Lit("Red1") || Lit("Blue1"));
		Run("click SirenOff");
		Assert.NotNull(Find("SirenOn"));
		Assert.True(Lit("Red1") || Lit("Blue1"));
	}

	[Theory]
	[InlineData(0, false, false)]
	[InlineData(1, true, false)]
	[InlineData(2, true, true)]
	public void GraphicsSettingsSetTheQualityAndTheCameraEffects(int settings, bool curves, bool high)
	{
		StartLevel(1, settings: settings);
		var camera = Camera.main;
		Assert.Equal(settings, QualitySettings.GetQualityLevel());
		Assert.True(camera.GetComponent<BloomOptimized>().enabled);
		Assert.Equal(curves, camera.GetComponent<ColorCorrectionCurves>().enabled);
		Assert.Equal(high, camera.GetComponent<VignetteAndChromaticAberration>().enabled);
		Assert.Equal(high, Find("Rain") != null && Find("Fog") != null);
		var lightning = Find("Lightning").GetComponent<Light>();
		Run("wait 0.02");
		Assert.Equal(high ? 7f : 0f, lightning.intensity);
		if (!high)
			return;
		Assert.Equal(3f, camera.GetComponent<BloomOptimized>().intensity);
		Run("wait 0.9");
		Assert.InRange(lightning.intensity, 0.1f, 6f);
		Assert.InRange(camera.GetComponent<BloomOptimized>().intensity, 0.76f, 2.9f);
		int flashes = 0;
		// The count is taken before each 0.02 s wait, so 150 samples span 3 seconds, in which full
		// intensity 7 shows on 1 to 3 frames.
		for (int frame = 0; frame < 150; frame++, Run("wait 0.02"))
			flashes += lightning.intensity == 7f ? 1 : 0;
		Assert.InRange(flashes, 1, 3);
	}
}
