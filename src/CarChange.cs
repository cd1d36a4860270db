/*
 * Runs a vehicle selection screen. The arrow buttons step through carList and show one car with
 * its price and detail panels, while Update refreshes the balance text, the arrow buttons and the
 * buy/owned state every frame from PlayerPrefs. Ownership is kept as the flags "Vehicle1" to
 * "Vehicle4" and cash as "TotalEarning", and buying deducts the price and sets the flag. The
 * isLocked flag, rebuilt by setLocks each frame, gates both buying and continuing. Escape and the
 * quit button toggle an exit dialog that can close the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CarChange : MonoBehaviour
{
	public Text totalEarningTxt;
	public Vector3 cameraOffset;
	public GameObject lockedImage;
	/// <summary>
	/// Index into carList, and also into Car_Prices and details, so those arrays must be at least
	/// as long as carList.
	/// </summary>
	public int activeObjectIdx = 0;
	
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject[] carList;

	public int Vehicle2Price;
	public int Vehicle3Price;
	public int Vehicle4Price;
	
	public GameObject unlockDialog;
	public GameObject insuficientCash;
	public GameObject ownedImage;
	public GameObject buyBtn;

	public AudioClip click;
	public GameObject[] details;
	public Transform[] Car_Prices;
	public GameObject loading;

	public GameObject exitDialog;
	/// <summary>
	/// True while the exit dialog is open, so a second Escape closes it instead of opening it
	/// again.
	/// </summary>
	bool isExit;
	
	/// <summary>
	/// Set to true when the current car's ownership flag is 0.
	/// </summary>
	private bool isLocked = false;
	private bool selectScreen = true;
	
	
	
	void Awake() {

	}


	// Use this for initialization
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;
		AudioListener.volume=1.0f;
		
		isLocked = false;
		totalEarningTxt.text = " $ "+PlayerPrefs.GetInt ("TotalEarning")+"";
		// The first car is marked owned every time the screen starts.
		PlayerPrefs.SetInt ("Vehicle1",1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		QualitySettings.SetQualityLevel(2);
		totalEarningTxt.text = " $ "+PlayerPrefs.GetInt ("TotalEarning")+"";
		// With four cars the range is 0 to 3, so at 0 the left button hides and at 3 the right one
		// does.
		setLeftRightButtons(activeObjectIdx,0,carList.Length-1);
		setLocks ();

		if(Input.GetKeyDown(KeyCode.Escape)&&!isExit)
		{
			ClickFun();
			exitDialog.SetActive(true);
			isExit = true;
		}
		else if(Input.GetKeyDown(KeyCode.Escape)&&isExit)
		{
			ClickFun();
			exitDialog.SetActive(false);
			isExit = false;
		}
	}

	public void Yes()
	{
		ClickFun();
		Application.Quit();
	}

	public void No()
	{
		ClickFun();
		isExit = false;
		exitDialog.SetActive(false);
	}


	public void LeftFun ()
	{
		ClickFun();
		// Stepping left from 0 wraps to the last index, for example 3 with four cars.
		activeObjectIdx--;
		if (activeObjectIdx < 0) {
			activeObjectIdx = carList.Length-1;
		}

		// Everything is hidden first so that only the selected car, price and details stay
		// visible.
		setAllGameObjectFalse(carList);
		setGameObjectActive(carList,activeObjectIdx);
	}

	public void RightFun ()
	{
		ClickFun();
		activeObjectIdx++;
		if (activeObjectIdx >= carList.Length) {
			activeObjectIdx = 0;
		}

		setAllGameObjectFalse(carList);
		setGameObjectActive(carList,activeObjectIdx);
	}

	void setLeftRightButtons (int number, int min, int max)
	{


		// The checks are not exclusive: with a single car min equals max, both later branches run,
		// and the last one leaves only the left button shown.
		if (number != min && number != max) {
			rightButton.SetActive (true);
			leftButton.SetActive (true);
		} 
		 if (number == min) {
			leftButton.SetActive (false);
			rightButton.SetActive (true);
		} 
		 if (number == max) {
			rightButton.SetActive (false);
			leftButton.SetActive (true);
		}
	}

	void showDialogs ()
	{
		// Buys only when the cash covers the price and the car is not yet owned. In any other
		// case, including index 0, the insufficient cash panel punches in, and WaitforFinish hides
		// it two seconds later.
		if (activeObjectIdx == 1 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle2Price && PlayerPrefs.GetInt ("Vehicle2") == 0) {
			unlockFunction ();

	}else{
			if (activeObjectIdx == 2 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle3Price && PlayerPrefs.GetInt ("Vehicle3") == 0) {
			unlockFunction ();

	}else{
			if (activeObjectIdx == 3 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle4Price && PlayerPrefs.GetInt ("Vehicle4") == 0) {
			unlockFunction ();

	}else{

	insuficientCash.SetActive(true);
	iTween.PunchScale(insuficientCash.transform.GetChild(0).gameObject,iTween.Hash("x",1.5f,"y",1.5f));
	
	StartCoroutine ("WaitforFinish");

		}}}


	}

	void unlockFunction ()
	{
		// The balance is checked again here, since UnityYesFun calls this directly; 500 in
		// earnings and a price of 300 leave 200 and set "Vehicle2" to 1.
		if (activeObjectIdx == 1 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle2Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Vehicle2Price);
			PlayerPrefs.SetInt ("Vehicle2", 1);

			buyBtn.SetActive (false);
			ownedImage.SetActive (true);
			isLocked = true;
		}
		if (activeObjectIdx == 2 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle3Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Vehicle3Price);
			buyBtn.SetActive (false);
			ownedImage.SetActive (true);
			PlayerPrefs.SetInt ("Vehicle3", 1);
			isLocked = true;
		}
		if (activeObjectIdx == 3 && PlayerPrefs.GetInt ("TotalEarning") >= Vehicle4Price) {
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - Vehicle4Price);
			buyBtn.SetActive (false);
			ownedImage.SetActive (true);
			PlayerPrefs.SetInt ("Vehicle4", 1);
			isLocked = true;
		}
	
	}
	/// <summary>
	/// Starts from the owned state and switches to the buy button with isLocked true only when the
	/// current index's flag is 0; indexes above 3 are always treated as owned.
	/// </summary>
	void setLocks()
	{
		buyBtn.SetActive(false);
		ownedImage.SetActive(true);
		isLocked = false;
		
		
		if (activeObjectIdx ==  0 && PlayerPrefs.GetInt ("Vehicle1") == 0) {
			buyBtn.SetActive(true);
			ownedImage.SetActive(false);
			isLocked = true;
			
			
		}
		if (activeObjectIdx ==  1 && PlayerPrefs.GetInt ("Vehicle2") == 0) {
			buyBtn.SetActive(true);
			ownedImage.SetActive(false);
			isLocked = true;
		}
		if (activeObjectIdx ==  2 && PlayerPrefs.GetInt ("Vehicle3") == 0) {
			buyBtn.SetActive(true);
			ownedImage.SetActive(false);
			isLocked = true;
		}
		if (activeObjectIdx ==  3 && PlayerPrefs.GetInt ("Vehicle4") == 0) {
			buyBtn.SetActive(true);
			ownedImage.SetActive(false);
			isLocked = true;
		}

	}

	void setAllGameObjectFalse (GameObject[] mlist)
	{
		for (int i = 0; i < mlist.Length; i++) {
			mlist [i].gameObject.SetActive (false);
			// Uses the carList index for Car_Prices and details too, so both need at least
			// carList.Length entries.
			Car_Prices[i].gameObject.SetActive(false);
			details[i].gameObject.SetActive(false);
		}
	}
	void setGameObjectActive (GameObject[] mlist, int n)
	{
		Car_Prices[n].gameObject.SetActive(true);
		mlist[n].gameObject.SetActive(true);
		details[n].gameObject.SetActive(true);
	}

	public void BuyFun()
	{
		ClickFun();
		// isLocked comes from the setLocks call in the latest Update, so a purchase is only tried
		// for a car whose flag is 0.
		if (isLocked) {

			showDialogs ();
		}
	}
	public void UnlockYesFun ()
	{
		ClickFun();
		unlockFunction ();
		unlockDialog.SetActive (false);
	}


	public void NextBtnFun ()
	{
		ClickFun();
		if (!isLocked) {
			loading.SetActive(true);
			// Saves the choice 1-based, so index 2 is stored as 3. Nothing is saved, no scene
			// loads and no loading panel shows while the car is locked.
			PlayerPrefs.SetInt ("Vehicle", activeObjectIdx + 1);
			Debug.Log ("Vehicle" + PlayerPrefs.GetInt ("Vehicle"));
			SceneManager.LoadScene ("Level Selection");
		}
	}

	IEnumerator WaitforFinish() {
		yield return new WaitForSeconds(2);
		insuficientCash.SetActive(false);
		
	}
	public void QuitFun()
	{
		ClickFun();
		exitDialog.SetActive(true);
		isExit = true;
	}
	void ClickFun()
	{
		// Needs an AudioSource on the camera tagged MainCamera.
		Camera.main.GetComponent<AudioSource>().PlayOneShot(click,1.0f);
	}
	
}
