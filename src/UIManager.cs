/*
 * Runs the in-level HUD: a countdown from a per-level start time, the pause and exit panels, the
 * siren toggle and the handoff to the Game Over scene. Update ticks the timer unless paused and
 * recomputes the reward band. It then lets GameOverController act on the isGameCompleted or
 * gameOver flags that other scripts set, and finally handles Escape. Results travel through the
 * PlayerPrefs keys GameOver, Time and Earning, which the result screen reads. Pausing scales time
 * down to 0.001 and mutes the camera's audio; resuming restores both and sets the police lights
 * from isSieren.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour 
{
	public static UIManager instance;
	public GameObject pauseMenu;
	public GameObject loading;
	public GameObject controls;
	public GameObject exitpanel;
	private TimeSpan remainingTime ;
	public Text timeText;

	[HideInInspector]
	public bool isPause; 
	[HideInInspector]
	public bool isGameCompleted;
	[HideInInspector]
	public bool gameOver;


	[HideInInspector]
	private int levelNum;
	[HideInInspector]
	private int earning;
	/// <summary>
	/// Seconds left. It decreases by Time.deltaTime, which is scaled, so while the exit panel holds
	/// timeScale at 0.001 the clock nearly stops.
	/// </summary>
	private float mytime;


	public AudioClip click;
	public AudioSource source;
	public AudioSource timewarning;
	bool isExit;

	public GameObject sierenOn ;
	public GameObject sierenOff ;
	[HideInInspector]
	public bool isSieren ;

	void Awake()
	{
		levelNum = PlayerPrefs.GetInt ("Level");
	}

	void Start()
	{
		isSieren = true; 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		AudioListener.volume = 1;
		Time.timeScale = 1;
		instance = this;
		SetLevelValues ();
	}

	void Update()
	{
		//Timer 
		if(!isPause)
		{
			mytime -= Time.deltaTime ;
			remainingTime = TimeSpan.FromSeconds(mytime);
			// Above 60 seconds, the TimeSpan text hh:mm:ss is cut to characters 4–7, so 125 s
			// gives "00:02:05" and then "2:05". Otherwise only the two seconds digits are kept, so
			// 45.3 s gives "45 Sec".
			if(remainingTime > TimeSpan.FromSeconds(60))
			{
				timeText.text =  " "+remainingTime.ToString().Substring(4,4);
			}
			else 
			{
				timeText.text =  " "+remainingTime.ToString().Substring(6,2) + " Sec" ;

			}
			if (mytime <= 11f) 
			{
				 timeText.GetComponent<bubbleEffect> ().enabled = true;
				 timeText.GetComponent<Text> ().color = Color.red;
				 timewarning.gameObject.SetActive(true);
			}
			if(mytime <= 0)
			{
				PlayerPrefs.SetString("GameOver","TimeUp");
				PlayerPrefs.SetInt ("Time", 0);
				SceneManager.LoadScene("Game Over");
			}
		}
	
		// The reward band depends on the seconds left, so a faster finish pays more. At 350 or
		// more it is 450, above 150 it is 350, from 100 to 150 it is 300, from 10 to under 100 it
		// is 150, and anything else gives 50. Example: level 4 starts at 180, so finishing with
		// 120 left pays 300. The value is recomputed every frame, so the one at completion is saved.
		if(mytime<=80*60 && mytime >= 350f)
		{
			earning = 450;
		}
		else if (mytime < 350f && mytime > 150f)
		{
			earning = 350;
		}
		else if (mytime <= 150f && mytime >= 100) 
		{
			earning = 300;
		}
		else if (mytime < 100f && mytime >= 10f) 
		{
			earning = 150;
		}
		else 
		{
			earning = 50;
		}
		GameOverController ();
		//pause menu

		if(Input.GetKeyDown(KeyCode.Escape) && !isPause && !isExit)
		{
			// The Escape branches are tested in order. The first opens the exit panel only when
			// neither paused nor already on it. With the pause menu open, Escape resumes instead.
			// A second Escape on the exit panel closes it and restores the lights from isSieren.
			ClickFun();
			Time.timeScale = 0.001f;
			Camera.main.GetComponent<AudioSource> ().mute = true;
			PoliceLights.instance.activeLight = false;

			exitpanel.SetActive(true);
			isExit = true;
		}
		else if (Input.GetKeyDown (KeyCode.Escape) && isPause) 
		{
			ClickFun();
			Resume ();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && isExit)
		{
			ClickFun();
			Camera.main.GetComponent<AudioSource> ().mute = false;
			if (isSieren) 
			{
				PoliceLights.instance.activeLight = true;
			} 
			else 
			{
				PoliceLights.instance.activeLight = false;
			}
			Time.timeScale = 1f;
			exitpanel.SetActive(false);
			isExit = false;
		}

	}

	public void Yes()
	{
		ClickFun();
		SceneManager.LoadScene("Taxi Selection");
	}

	public void No()
	{
		ClickFun();
		if (isSieren) 
		{
			PoliceLights.instance.activeLight = true;
		} 
		else 
		{
			PoliceLights.instance.activeLight = false;
		}
		Time.timeScale = 1f;
		exitpanel.SetActive(false);
		isExit = false;
	}

	public void ClickFun()
	{
		source.PlayOneShot (click,1);
	}


	/// <summary>
	/// Acts only while not paused. On completion it mutes all audio, hides and disables the touch
	/// controls, and clears the flag so this fires once. It then delays the save and scene load by
	/// 0.1 s through Invoke. A crash writes the result and the whole seconds left immediately.
	/// </summary>
	void GameOverController() 
	{
		if(!isPause) 
		{
			if(isGameCompleted)
			{
				AudioListener.volume = 0;
				isGameCompleted = false;
				controls.GetComponent<CanvasGroup> ().alpha = 0;
				controls.GetComponent<CanvasGroup> ().blocksRaycasts = false;
				Invoke("LetGameComplete" , 0.1f);
			}
			else if (gameOver)
			{
				PlayerPrefs.SetString("GameOver","Crash");
				PlayerPrefs.SetInt ("Time", (int)mytime);
				SceneManager.LoadScene("Game Over");
				gameOver = false;
			}
		}
	}
	/// <summary>
	/// The (int) cast truncates, so 120.7 seconds left is saved as 120.
	/// </summary>
	void LetGameComplete() 
	{		
		PlayerPrefs.SetString("GameOver","LevelCompleted");
		PlayerPrefs.SetInt ("Earning",  earning);
		PlayerPrefs.SetInt ("Time", (int)mytime);
		SceneManager.LoadScene("Game Over");	
	}
	void SetLevelValues() 
	{	
		// Resets Earning so that reaching the result screen by crash or time-up adds nothing to
		// the saved total. A level outside 1–10 leaves mytime at 0, so the first Update ends the
		// level as time up.
		PlayerPrefs.SetInt ("Earning",  0);
		switch (levelNum) {
		case 1:
		    mytime = 1.5f * 60;
			break;
		case 2:
			mytime = 60 + 50 ;
			break;
		case 3:
			mytime = 150;
			break;
		case 4:
			mytime = 180;
			break;
		case 5:
			mytime = 250 ;
			break;
		case 6:
			mytime = 280;
			break;
		case 7:
			mytime = 300;
			break;
		case 8:
			mytime = 350;
			break;
		case 9:
			mytime = 380 ;
			break;
		case 10:
			mytime = 400;
			break;

		}
	}

	// UI Button Functions
	
	
	public void Home()
	{
		ClickFun();
		SceneManager.LoadScene("Taxi Selection");
	}
	public void PauseBtnFun()
	{
		ClickFun();
		pauseMenu.SetActive(true);
		isPause = true;
		PoliceLights.instance.activeLight = false;
		Camera.main.GetComponent<AudioSource> ().mute = true;

		// pads alternates between 0 and 1, so successive pauses alternate between two ad calls;
		// any other stored value shows no ad.
		if(PlayerPrefs.GetInt("pads")==0)
		{
			Ads.instance.ShowUnityAd ();
			PlayerPrefs.SetInt ("pads",1);
		}

		else if(PlayerPrefs.GetInt("pads")==1)
		{
			Ads.instance.ShowAdmobInterstitialAd();
			PlayerPrefs.SetInt ("pads",0);
		}

		Time.timeScale = 0.001f;
	}
	public void Resume()
	{
		ClickFun();
		pauseMenu.SetActive(false);
		isPause = false;
		if (isSieren) 
		{
			PoliceLights.instance.activeLight = true;
		} 
		else 
		{
			PoliceLights.instance.activeLight = false;
		}
		Time.timeScale = 1f;
		Camera.main.GetComponent<AudioSource> ().mute = false;
	}
	public void Restart()
	{
		ClickFun();
		loading.SetActive(true);
		// Reloads the current scene by build index, so the level's setup runs again. timeScale is
		// reset because the pause menu left it at 0.001.
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Turns the siren off: it shows the sierenOff object, clears isSieren, and stops the lights.
	/// Resume and the exit panel later restore the lights from isSieren.
	/// </summary>
	public void SierenOn()
	{
		sierenOff.SetActive(true);
		sierenOn.SetActive(false);
		isSieren = false ;
		PoliceLights.instance.activeLight = false;
	}

	public void SirenOff()
	{
		sierenOff.SetActive(false);
		sierenOn.SetActive(true);
		isSieren = true;
		PoliceLights.instance.activeLight = true;
	}
}
