/*
 * Sets up a gameplay scene. In Awake it gathers the children of the object tagged Spawn as spawn
 * points, hides each one, and enables the vehicle chosen on the selection screen. In Start it
 * activates the spawn point for the current level and moves the vehicle onto it, so Start depends
 * on Awake having filled the list. Update watches a static parked flag and, when it is set, clears
 * it and reveals the second child of the active spawn point.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GamePlayManager : MonoBehaviour  
{
	public static GamePlayManager instance ;
	GameObject spawn_Points_Holder;
	GameObject activeSpawnPoint;
	public Transform[] vehicleList;
	List<GameObject>spawn_Points;
	Transform active_Vehicle;
	int levelNum ;
	void Awake()
	{
		instance = this;

		spawn_Points = new List<GameObject>();

		levelNum = PlayerPrefs.GetInt ("Level");
		// The saved Vehicle value is one-based, because VehicleSelection stores index + 1. So
		// vehicle 1 maps to vehicleList[0], and a stored 0 would index out of range.
		active_Vehicle = vehicleList[PlayerPrefs.GetInt("Vehicle") - 1];
		spawn_Points_Holder = GameObject.FindGameObjectWithTag("Spawn");

		for(int i =0 ; i < spawn_Points_Holder.transform.childCount ; i++)
		{
			spawn_Points.Add(spawn_Points_Holder.transform.GetChild(i).gameObject);
			spawn_Points[i].SetActive(false);
		}
		active_Vehicle.gameObject.SetActive(true);
	}

	void Start()
	{
		// Levels share spawn points in pairs: level n uses child (n-1)/2, e.g. levels 5 and 6 both
		// use index 2. A level outside 1–10 leaves activeSpawnPoint null.
		if(levelNum == 1 || levelNum == 2)
		{
			activeSpawnPoint = spawn_Points[0];
			spawn_Points[0].SetActive(true);

			active_Vehicle.position = spawn_Points[0].transform.position;
			active_Vehicle.rotation = spawn_Points[0].transform.rotation;

		}
		else if (levelNum == 3 || levelNum == 4) 
		{
			activeSpawnPoint = spawn_Points[1];
			spawn_Points[1].SetActive(true);

			active_Vehicle.position = spawn_Points[1].transform.position;
			active_Vehicle.rotation = spawn_Points[1].transform.rotation;
		}
		else if (levelNum == 5 || levelNum == 6 ) 
		{
			activeSpawnPoint = spawn_Points[2];
			spawn_Points[2].SetActive(true);

			active_Vehicle.position = spawn_Points[2].transform.position;
			active_Vehicle.rotation = spawn_Points[2].transform.rotation;
		}
		else if(levelNum == 7 || levelNum == 8 )
		{
			activeSpawnPoint = spawn_Points[3];
			spawn_Points[3].SetActive(true);

			active_Vehicle.position = spawn_Points[3].transform.position;
			active_Vehicle.rotation = spawn_Points[3].transform.rotation;
		}
		else if (levelNum == 9 || levelNum == 10) 
		{
			activeSpawnPoint = spawn_Points[4];
			spawn_Points[4].SetActive(true);

			active_Vehicle.position = spawn_Points[4].transform.position;
			active_Vehicle.rotation = spawn_Points[4].transform.rotation;
		}

	}
	void Update() 
	{
		// Clearing the flag first makes the reveal run once per parking event. GetChild(1)
		// requires the active spawn point to have at least two children.
		if(RayCastController.isParked)
		{
			RayCastController.isParked = false;
			activeSpawnPoint.transform.GetChild(1).gameObject.SetActive(true);
		}

	}

}
