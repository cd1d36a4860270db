/*
 * Builds the result screen from values the gameplay scene left in PlayerPrefs. The GameOver key
 * picks which panel shows, this run's earning is added to the saved total, and the time and
 * earning are displayed. On a completed level it may raise the unlocked-level counter, and it
 * enables the next button only below level 10. Each visit also advances a stored counter that
 * rotates among three ad calls. The buttons play a click and load another scene, and restart picks
 * the gameplay scene by whether the level number is odd or even.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour 
{

	public GameObject crash;
	public GameObject timeUp;
	public GameObject levelComplete;
	public GameObject loading;
	public GameObject nextButton;
	public GameObject restartButton;
	public Text totalEarningTxt;
	public Text timeTxt;
	int totalEarning;
	/// <summary>
	/// Cached in Awake; RestartBtnFun uses only its parity to choose which gameplay scene to
	/// reload.
	/// </summary>
	int levelpref;
	public AudioClip clip;
	public AudioSource source;

	 void Awake()
	{
		levelpref = PlayerPrefs.GetInt ("Level");
	}

	void Start () 
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;

		// Game Win
		if(PlayerPrefs.GetString("GameOver")=="LevelCompleted")
		{
			// A new level unlocks only when the finished level is the highest unlocked one, so
			// replaying an earlier level unlocks nothing. Level 10 is the last, so nothing unlocks
			// past it.
			if(PlayerPrefs.GetInt("UnlockedLevel")==PlayerPrefs.GetInt("Level") && PlayerPrefs.GetInt("Level") < 10)
			{
				PlayerPrefs.SetInt ("UnlockedLevel", PlayerPrefs.GetInt ("UnlockedLevel") + 1);
			}

			if(PlayerPrefs.GetInt("Level") < 10)
			{
				nextButton.GetComponent<Button>().interactable = true;
				nextButton.GetComponent<Image>().color = new Color(1f,1f,1f,1);
				nextButton.GetComponent<bubbleEffect>().enabled = true;

				levelComplete.SetActive(true);
			}
			if(PlayerPrefs.GetInt("Level") == 10) 
			{
				levelComplete.SetActive(true);
				nextButton.GetComponent<Button>().interactable = false;
				nextButton.GetComponent<Image>().color = new Color(1f,1f,1f,0.5f);
				nextButton.GetComponent<bubbleEffect>().enabled = false;
			}
		}

		// Game Over
		if(PlayerPrefs.GetString("GameOver")=="TimeUp")
		{
			restartButton.GetComponent<bubbleEffect>().enabled = true;
			timeUp.SetActive(true);
		}
		if(PlayerPrefs.GetString("GameOver")=="Crash")
		{
			restartButton.GetComponent<bubbleEffect>().enabled = true;
			crash.SetActive(true);
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Earning is zeroed when a level starts and is set again only on completion, so a crash or
		// time-up adds nothing here. Example: a saved total of 1000 plus an earning of 300 saves
		// 1300, while the text below shows only this run's 300.
		totalEarning = PlayerPrefs.GetInt ("TotalEarning") + PlayerPrefs.GetInt("Earning");
		PlayerPrefs.SetInt ("TotalEarning", totalEarning);
		timeTxt.text = PlayerPrefs.GetInt ("Time") + " Sec";
		totalEarningTxt.text = "$ " + PlayerPrefs.GetInt ("Earning");

		// The gads counter cycles 0, 1, 2, 0 across visits, so consecutive result screens use a
		// different ad call each time. A stored value outside 0–2 shows no ad and is never reset.
		if(PlayerPrefs.GetInt("gads")==0)
		{
			Ads.instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("gads",1);
		}
		else if(PlayerPrefs.GetInt("gads")==1)
		{
			Ads.instance.ShowAdmobInterstitialAd ();
			PlayerPrefs.SetInt ("gads",2);
		}
		else if(PlayerPrefs.GetInt("gads")==2)
		{
			Ads.instance.ShowChartboost ();
			PlayerPrefs.SetInt ("gads",0);
		}
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			source.PlayOneShot(clip,1);
			SceneManager.LoadSceneAsync("Level Selection");

		}
	}

	public void NextBtnFun()
	{
		source.PlayOneShot(clip,1);

		if(PlayerPrefs.GetInt("Level") < 10)
		{
			SceneManager.LoadScene("Level Selection");
			// The flag is written after the load call and still takes effect, because LoadScene
			// completes only on the next frame.
			PlayerPrefs.SetInt("ShowRateUsPanel",1);
		}
	}
	public void RestartBtnFun()
	{
		source.PlayOneShot(clip,1);

		loading.SetActive(true);

		// Example: level 3 reloads "Prisnor Transporter" and level 4 reloads "Chasing".
		if(levelpref % 2 != 0) 
		{
			SceneManager.LoadScene("Prisnor Transporter");
		}
		else 
		{
			SceneManager.LoadScene("Chasing");
		}
	}

	public void HomeBtnFun()
	{
		source.PlayOneShot(clip,1);

		loading.SetActive(true);
		SceneManager.LoadScene("Taxi Selection");

	}

}
