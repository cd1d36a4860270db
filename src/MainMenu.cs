/*
 * Drives the main menu through physics raycasts rather than UI events. Each frame a ray from the
 * main camera through the pointer finds a collider, and on mouse release buttonFunctions compares
 * it with each assigned button. Play shows a loading panel and loads the vehicle selection scene
 * after two seconds. The other buttons open a store page, send feedback through an Android plugin,
 * quit, or slide the exit dialog away. Escape slides the exit dialog into view with iTween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
	 public GameObject playButton;
	 public GameObject moreappsButton;
	 public GameObject feedbackButton;
	

	 public GameObject exitDialog;
	 public GameObject exitDialogYesButton;
	 public GameObject exitDialogNoButton;

	private RaycastHit hit;
	private Ray myRay; 

	 public GameObject Loading;

	  void Awake ()
	{
	}
	 
	 void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	 
	void Update() 
	{
		//check the player is touching the screen
		myRay = Camera.main.ScreenPointToRay((Input.mousePosition));
		// A release counts only if the pointer is over some collider at that moment; releasing
		// over empty space does nothing.
		if(Physics.Raycast(myRay ,out hit ))
		{
			if(Input.GetMouseButtonUp(0))
				buttonFunctions(hit);
		}
		if(Input.GetKey(KeyCode.Escape))
		{
			iTween.MoveTo(exitDialog, iTween.Hash("y",-10f, "easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time", 1.0f));
		}
		
	}
	 
	void buttonFunctions(RaycastHit mhit) 
	{
		if(mhit.collider.gameObject==playButton.gameObject)
		{
			Loading.SetActive(true);
			StartCoroutine("wait");
		}
		
		if(mhit.collider.gameObject==moreappsButton.gameObject)
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");

		if(mhit.collider.gameObject==feedbackButton.gameObject)
			SendFeedbackMail();
		
		if(mhit.collider.gameObject==exitDialogYesButton.gameObject) 
		{
			if(Application.platform == RuntimePlatform.Android) 
				Application.Quit ();
			else {
				Application.Quit ();
			}
		}	
		
		if(mhit.collider.gameObject==exitDialogNoButton.gameObject)
			iTween.MoveTo(exitDialog, iTween.Hash("y",-15f, "easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time", 1.0f));

	}

	public void SendFeedbackMail() //send feedback to developer
	{
		AndroidJavaClass ajc = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject unity = ajc.CallStatic<AndroidJavaObject>("instance");
		unity.Call("sendEmail","Garbage Truck Simulator", "com.example.garbagetrucksimulator", " 1, 1.0 ", "support@feedback.example");
	}

	/// <summary>
	/// Started after the loading panel is shown, so the panel stays visible for two seconds before
	/// the scene switch.
	/// </summary>
	IEnumerator wait() 
	{
		yield return new WaitForSeconds (2f);
		Application.LoadLevel ("Vehicle Selection");
		StopCoroutine ("wait");
	}

}
