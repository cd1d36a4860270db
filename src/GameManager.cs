/*
 * Applies the saved "Settings" level (0, 1 or 2) at start by toggling two scene objects and the
 * camera's image effects. At level 2 it also runs a lightning effect: Update counts time until a
 * random delay passes, then flashes the light, boosts bloom and plays the attached sound. Between
 * flashes it eases bloom back to its starting value and the light towards zero.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class GameManager : MonoBehaviour {

public GameObject[] components_For_Quality;

public Camera mainCamera;
public Light lightningLight;

public float maxTime;
public float minTime;
private AudioSource lightningSound;
float timer ;
float lightTime;

float defaultIntensity;
private BloomOptimized bloom;
bool lightning;
bool highQuality ;
	// Use this for initialization
	void Start () {
		// Overwrites the inspector value, so delays are drawn between minTime and 3 seconds.
		maxTime = 3;
		lightning = false;
		lightningSound = GetComponent<AudioSource>();
		bloom = mainCamera.GetComponent<BloomOptimized>();
		// Kept as the level that bloom eases back to after each flash.
		defaultIntensity = bloom.intensity;


		if(PlayerPrefs.GetInt("Settings") == 0){

		QualitySettings.SetQualityLevel(0);
		components_For_Quality[0].SetActive(false);
		components_For_Quality[1].SetActive(false);
		mainCamera.GetComponent<BloomOptimized>().enabled = true;
		mainCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
		mainCamera.GetComponent<VignetteAndChromaticAberration> ().enabled = false;
		
	}
		
		if(PlayerPrefs.GetInt("Settings") == 1){

		QualitySettings.SetQualityLevel(1);
		components_For_Quality[0].SetActive(false);
		components_For_Quality[1].SetActive(false);
		mainCamera.GetComponent<BloomOptimized>().enabled = true;
		mainCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
		mainCamera.GetComponent<VignetteAndChromaticAberration> ().enabled = false;
		
	}
		if(PlayerPrefs.GetInt("Settings") == 2){
		highQuality = true;
		QualitySettings.SetQualityLevel(2);	
		components_For_Quality[0].SetActive(true);
		components_For_Quality[1].SetActive(true);
		mainCamera.GetComponent<BloomOptimized>().enabled = true;
		mainCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
		mainCamera.GetComponent<VignetteAndChromaticAberration> ().enabled = true;
		
	}
	
	
}
	
	// Update is called once per frame
	void Update () {
		// timer and lightTime both start at zero, so at level 2 the first flash fires on the first
		// frame with any elapsed time.
		if(highQuality){
	timer += Time.deltaTime;
		if (timer > lightTime)
	{
		lightning = true;
	}
	}
		if(lightning)
	{
		lightningLight.intensity = 7f;
		bloom.intensity = 3;
		lightningSound.Play();
		lightning = false;
		lightTime= Random.Range(minTime,maxTime);
		timer = 0;
	}
	else
	{
		// A factor of 3 × deltaTime closes about 5% of the gap per frame at 60 fps, so the glow
		// fades over roughly a second.
		bloom.intensity = Mathf.Lerp(bloom.intensity,defaultIntensity, 3* Time.deltaTime);
		lightningLight.intensity = Mathf.Lerp(lightningLight.intensity,0, Time.deltaTime*2.5f);
	}
	}
}
