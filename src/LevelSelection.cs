/*
 * Drives a level-selection screen from saved PlayerPrefs progress. Awake reads the unlocked level
 * count, seeding it to 1 on first run, enables that many buttons, animates the newest one and may
 * schedule a rating panel. Escape closes that panel if it is open, otherwise it returns to the
 * taxi-selection scene. LoadLevel starts a level only if it is at or below the unlocked count,
 * saves its number under "Level" and picks a scene by whether the number is odd or even.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
	public static LevelSelection instance;
	public GameObject loading;
	public GameObject rateUs;
	public AudioClip click;
	AudioSource source;
	public Button[] levelButton;
	int unlockLevelNum,levelNumber;
	bool isRateUS;
	void Awake()
	{
		instance = this;
		if (PlayerPrefs.GetInt ("UnlockedLevel") == 0) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel",1);
			unlockLevelNum = PlayerPrefs.GetInt ("UnlockedLevel");
		}
		else{
			unlockLevelNum = PlayerPrefs.GetInt ("UnlockedLevel");
		}
		// The panel is weighed once per flag, since "ShowRateUsPanel" is cleared after the check.
		// With "RateUs" at 1 it only appears on even unlock counts, so 4 shows it and 5 does not.
		if (PlayerPrefs.GetInt ("ShowRateUsPanel",0) == 1) {
			if (PlayerPrefs.GetInt("RateUs",0) == 0) {
				Invoke ("RateUsPanelShow",0.75f);
				isRateUS = true;
			} else if (PlayerPrefs.GetInt("RateUs",0) == 1 && unlockLevelNum%2==0) {
				Invoke ("RateUsPanelShow", 0.75f);
				isRateUS = true;
			}
			PlayerPrefs.SetInt ("ShowRateUsPanel", 0);
		}
		for (int i = 0; i < levelButton.Length; i++) 
		{
			levelButton [i].GetComponent<BubbleFast> ().enabled = false;
		}
		AudioListener.volume =1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		unlockLevels(unlockLevelNum);
		// This needs unlockLevelNum to be between 1 and levelButton.Length. The index is
		// zero-based, so with 3 levels unlocked, levelButton[2] gets the animation.
		levelButton [unlockLevelNum - 1].GetComponent<BubbleFast> ().enabled = true;
	}
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		levelNumber = 1;
		source = GetComponent<AudioSource> ();
		Ads.instance.ShowAdmobInterstitialAd ();
	}
	void Update()
	{
		// isRateUS makes the first Escape dismiss the panel instead of leaving the scene.
		if (Input.GetKeyDown (KeyCode.Escape) && isRateUS) {
			source.PlayOneShot (click, 1f);
			rateUs.SetActive (false);
			isRateUS = false;
		}
		else if (Input.GetKeyDown (KeyCode.Escape) && isRateUS == false) {
			source.PlayOneShot (click, 1f);
			loading.SetActive (true);
			SceneManager.LoadSceneAsync ("Taxi Selection");
		}
	}
	public void Click()
	{
		source.PlayOneShot (click , 1f);
	}
	public void rateUsBtn()
	{
		Click ();
		Application.OpenURL(
			"https://play.google.com/store/apps/details?id=com.examplestudio.PolicePetrolCrime");
	}
	public void MoreAppBtn()
	{
		Click ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void Later()
	{
		Click ();
		if (PlayerPrefs.GetInt("RateUs",0) == 0) 
		{
			PlayerPrefs.SetInt("RateUs",0);
			rateUs.SetActive (false);
		}
		else if (PlayerPrefs.GetInt("RateUs",0) == 1) 
		{
			PlayerPrefs.SetInt("RateUs",1);
			rateUs.SetActive (false);
		}
	}
	void RateUsPanelShow()
	{
		rateUs.SetActive (true);
		CancelInvoke ("RateUsPanelShow");
	}
	void unlockLevels(int num)
	{
		// Buttons 0 to num-1 become clickable and their first child is hidden. Later buttons keep
		// their scene state.
		for (int i = 0; i<num; i++) 
		{
			levelButton [i].GetComponent<Button>().interactable = true;
			levelButton [i].transform.GetChild (0).gameObject.SetActive(false);
		}
	}
	public void LoadLevel(int levelNum)
	{
		source.PlayOneShot (click , 1f);
		if (unlockLevelNum >= levelNum) {
			loading.SetActive (true);
			PlayerPrefs.SetInt("Level",levelNum);
			// Odd levels go to the transporter scene and even ones to chasing, so level 3 loads
			// "Prisnor Transporter".
			if((levelNum%2)!=0)
				SceneManager.LoadScene ("Prisnor Transporter");
			else
				SceneManager.LoadScene ("Chasing");
		}
	}
	public void BackButton()
	{
		source.PlayOneShot (click, 1f);
		loading.SetActive (true);
		SceneManager.LoadScene ("Taxi Selection");
	}
}
