/*
 * Runs the vehicle picker with physics raycasts from two cameras. Rays from HudCamera hit the
 * back, select and arrow buttons, and rays from the main camera hit the cash and unlock dialog
 * buttons. selectedVehicle indexes the List array of displayed vehicles, and the stored choice is
 * that index plus one. Each frame the earnings text, arrow visibility and lock state are refreshed
 * from PlayerPrefs. Start writes 1 to all four VehicleN keys, so setLocks then finds each of the
 * four unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class VehicleSelection : MonoBehaviour
{

	public Camera HudCamera;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject backButton;
	public GameObject selectButton;
	public GameObject totalEarningTxt;

	public GameObject lockedImage ;

	public GameObject cashDialog;
	public GameObject cashDialogButton;

	public GameObject unlockDialog ;
	public GameObject unlockDialogYesButton;
	public GameObject unlockDialogNoButton;

	private bool isLocked ;

	/// <summary>
	/// Index 0–3 lines up with the keys Vehicle1–Vehicle4, and indexes 1–3 with
	/// Vehicle2Price–Vehicle4Price. Entries past index 3 get no lock check.
	/// </summary>
	public GameObject[] List ;


	public int Vehicle2Price ;
	public int Vehicle3Price ;
	public int Vehicle4Price ;


	public int selectedVehicle;
	private RaycastHit hit;
	private Ray myRay; 

	private RaycastHit hit2;
	private Ray myRay2; 

	 void Awake ()
	{
	}

	void Start() 
	{
		isLocked = false ;
		totalEarningTxt.transform.GetComponent<TextMesh>().text = " $ " + PlayerPrefs.GetInt("TotalEarning");
		PlayerPrefs.SetInt ("Vehicle1",1);
		PlayerPrefs.SetInt ("Vehicle2",1);
		PlayerPrefs.SetInt ("Vehicle3",1);
		PlayerPrefs.SetInt ("Vehicle4",1);
	}
	 void Update()
	{
		totalEarningTxt.transform.GetComponent<TextMesh>().text = " $ " + PlayerPrefs.GetInt("TotalEarning");

		myRay = HudCamera.ScreenPointToRay((Input.mousePosition));
		if(Physics.Raycast(myRay ,out hit ))
		{
			if(Input.GetMouseButtonUp(0))
				buttonFunctions(hit);
		}
		
		myRay2 = Camera.main.ScreenPointToRay((Input.mousePosition));
		if(Physics.Raycast(myRay2 ,out hit2 ))
		{
			if(Input.GetMouseButtonUp(0))
				hit2Functions(hit2);
		}

		// Hides the left arrow at index 0 and the right arrow at the last index, which keeps
		// selectedVehicle within List's bounds. With a single entry both conditions hold; the
		// later branch wins and only the left arrow stays visible.
		setLeftRightButtons (selectedVehicle,0,List.Length - 1);

		setLocks ();
	}


	void buttonFunctions(RaycastHit mhit) 
	{
		if(mhit.collider.gameObject==backButton.gameObject)
		{
			Application.LoadLevel("Main Menu");
		}

		// isLocked comes from the setLocks call at the end of the previous Update, so it reflects
		// the vehicle shown last frame.
		if(mhit.collider.gameObject==selectButton.gameObject) 
		{
			if (isLocked) 
			{
				showDialogs();
			} 
			else 
			{
				PlayerPrefs.SetInt ("Vehicle", selectedVehicle + 1);
				Application.LoadLevel("Level Selection");
			}
			
		}

		if(mhit.collider.gameObject==leftButton.gameObject)
		{
			// Deactivating every entry before activating the new index leaves exactly one vehicle
			// model showing.
			selectedVehicle--;
			setAllGameObjectFalse(List);
			setGameObjectActive(List,selectedVehicle);
		}
		if(mhit.collider.gameObject==rightButton.gameObject) 
		{
			selectedVehicle++;
			setAllGameObjectFalse(List);
			setGameObjectActive(List,selectedVehicle);
		}

	}	


	void hit2Functions(RaycastHit mhit) 
	{
		if(mhit.collider.gameObject==cashDialogButton.gameObject) 
		{
			iTween.MoveTo(cashDialog, iTween.Hash("y",-8f, "easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time", 1.0f));
		}

		if (mhit.collider.gameObject == unlockDialogYesButton.gameObject) 
		{
			unlockFunction();
			// Updated immediately, but the next Update rewrites it in the " $ " prefix format.
			totalEarningTxt.transform.GetComponent<TextMesh> ().text = " " + PlayerPrefs.GetInt ("TotalEarning") + " $";
			iTween.MoveTo (unlockDialog, iTween.Hash ("y", -8f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1.0f));

		}
		if (mhit.collider.gameObject == unlockDialogNoButton.gameObject) 
		{
			iTween.MoveTo (unlockDialog, iTween.Hash ("y", -8f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1.0f));

		}
	}

	void setLeftRightButtons(int number,int min,int max) 
	{
		if(number != min && number != max)
		{
			rightButton.SetActive(true);
			leftButton.SetActive(true);
		}
		if(number == min)
		{
			leftButton.SetActive(false);
			rightButton.SetActive(true);
		}
		if(number == max)
		{
			rightButton.SetActive(false);
			leftButton.SetActive(true);
		}
	}

	void showDialogs() 
	{
		// The unlock dialog opens only when the saved total is strictly above the price and the
		// vehicle is still unowned; otherwise the cash dialog opens. Example: a price of 5000 with
		// a total of 5000 shows the cash dialog. Index 0 always falls through to the cash dialog.
		if(selectedVehicle == 1 && PlayerPrefs.GetInt("TotalEarning") > Vehicle2Price && PlayerPrefs.GetInt ("Vehicle2")==0) 
		{
				
			iTween.MoveTo(unlockDialog, iTween.Hash("y",-1f, "easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time", 1.0f));
		}
		else if (selectedVehicle == 2 && PlayerPrefs.GetInt("TotalEarning") > Vehicle3Price && PlayerPrefs.GetInt ("Vehicle3")==0) 
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y",-1f, "easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time", 1.0f));
		}
		else if(selectedVehicle == 3 && PlayerPrefs.GetInt("TotalEarning") > Vehicle4Price && PlayerPrefs.GetInt ("Vehicle4")==0)
		{
			iTween.MoveTo(unlockDialog, iTween.Hash("y",-1f, "easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time", 1.0f));
		}
		else 
		{
			iTween.MoveTo(cashDialog, iTween.Hash("y",-1f, "easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time", 1.0f));
		}

	
	}
	/// <summary>
	/// Deducts the price and marks the vehicle owned, again only when the total strictly exceeds
	/// the price; for example, a total of 6000 and a price of 5000 leaves 1000. The isLocked value
	/// set here is overwritten by setLocks on the next Update.
	/// </summary>
	void unlockFunction() 
	{
		if (selectedVehicle == 1 && PlayerPrefs.GetInt ("TotalEarning") > Vehicle2Price) 
		{

			PlayerPrefs.SetInt("TotalEarning",
				PlayerPrefs.GetInt ("TotalEarning") - Vehicle2Price);

			PlayerPrefs.SetInt ("Vehicle2", 1);
			isLocked = true;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt ("TotalEarning") > Vehicle3Price) 
		{
			PlayerPrefs.SetInt("TotalEarning",
				PlayerPrefs.GetInt ("TotalEarning") - Vehicle3Price);

			PlayerPrefs.SetInt ("Vehicle3", 1);
			isLocked = true;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt ("TotalEarning") > Vehicle4Price) 
		{
			PlayerPrefs.SetInt("TotalEarning",
				PlayerPrefs.GetInt ("TotalEarning") - Vehicle4Price);

			PlayerPrefs.SetInt ("Vehicle4", 1);
			isLocked = true;
		}
	
	}
	void setLocks() 
	{
		lockedImage.SetActive (false);
		// Starts from unlocked on each call, so a vehicle counts as locked only while its key
		// reads 0 during this frame.
		isLocked = false ;
		if (selectedVehicle == 0 && PlayerPrefs.GetInt ("Vehicle1") == 0) 
		{
			lockedImage.SetActive (true);
			isLocked = true ;
		}
		if (selectedVehicle == 1 && PlayerPrefs.GetInt ("Vehicle2") == 0) 
		{
			lockedImage.SetActive (true);
			isLocked = true ;
		}
		if (selectedVehicle == 2 && PlayerPrefs.GetInt ("Vehicle3") == 0) 
		{
			lockedImage.SetActive (true);
			isLocked = true ;
		}
		if (selectedVehicle == 3 && PlayerPrefs.GetInt ("Vehicle4") == 0) 
		{
			lockedImage.SetActive (true);
			isLocked = true ;
		}
	}

	void setAllGameObjectFalse(GameObject[] mlist) 
	{
		for(int i =0 ; i < mlist.Length ; i++)
		{
			mlist[i].gameObject.SetActive(false);
		}
	}

	void setGameObjectActive(GameObject[] mlist , int n)
	{
		mlist [n].gameObject.SetActive (true);
	}
	
}
