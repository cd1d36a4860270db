/*
 * Waits 3.5 seconds after Start, then loads the taxi-selection scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Splash : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Invoke ("wait",3.5f);
	}
	void wait()
	{
		SceneManager.LoadSceneAsync ("Taxi Selection");
	}
	
}
