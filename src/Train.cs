/*
 * Sets up the player's train and reports its speed. Start builds the waypoint path from the
 * children of WayPointGroup, and the first LateUpdate snaps each car onto its target once. Each
 * Update turns the lead car's speedLerpN into engine volume and pitch, a km/h readout, and a
 * periodic speed-limit penalty. MyComparer orders GameObjects by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MyComparer : IComparer<GameObject>{
	
	public int Compare(GameObject x, GameObject y) {
		return x.name.CompareTo(y.name);
	}
	
}

public class Train : MonoBehaviour 
{
	
	private Component[] wayPoints;		
	public Control control;
	public Transform[] path;
	private int i;
	private GameObject inst;
	public float speedmax;
	public float speed;
	public float Capacity;
	public float CurrCapacity;
	public AudioSource snd;		
	public trainCar [] allTrains;

	private static Train _instance;

	
	public static Train Instance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<Train> ();
			}
			return _instance;
		}
	}

	int speedpenalty = 100;
	
	// Use this for initialization
	void Start () 
	{
		snd = GetComponent<AudioSource> ();
		speedmax = 300;

		wayPoints = GameObject.Find("WayPointGroup").GetComponentsInChildren<Transform>();
		// Index 0 is skipped because GetComponentsInChildren also returns WayPointGroup's own
		// Transform. The path is filled only when the Line pref is 0; otherwise its entries stay
		// null.
		path = new Transform[wayPoints.Length-1];
		if (PlayerPrefs.GetInt ("Line") == 0) {
			for (int b = 0; b < wayPoints.Length-1; b++) {
				path [b] = wayPoints [b + 1].transform;
			}
		}
	} 

	bool init;
	void LateUpdate ()
	{
		// Runs only on the first LateUpdate, moving each car that has a targetTrain to that
		// target's position.
		if (!init)
		{
			for(int b = 0;b < allTrains.Length; b++)
			{
				if (allTrains [b].targetTrain != null)
					allTrains [b].transform.position = allTrains [b].targetTrain.position;
			}
			init = true;
		}
	}

	public float CollSize;
	public trainCar trainCar;
	public Vector3 vPoint;

	void Update ()
	{
		if (!Control.control.Pause) {
			
			if (trainCar.speedLerpN < -2.48f)
			{
				snd.volume = Mathf.Lerp (GetComponent<AudioSource>().volume, 0.0f, Time.deltaTime*2);
			}
			else
			{
				snd.volume = Mathf.Lerp (GetComponent<AudioSource>().volume, 1.0f, Time.deltaTime*2);
			}
			// At speedLerpN -2.5 the pitch is 0.3 and the speed is 0. At speedLerpN 0 the pitch is
			// 2.175 and the speed is (0+2.5)*22 = 55 km/h.
			snd.pitch = 0.3f + ((trainCar.speedLerpN + 2.5f) * 3 /4);
				speed = (int)((trainCar.speedLerpN + 2.5)*22);
			// Values below -2.4 read as stopped, so a small creep such as (int)((-2.45+2.5)*22) =
			// 1 shows as 0.
			if (trainCar.speedLerpN < -2.4)
					speed = 0;
				if (speed <= speedmax) {
					Control.control.Speed.text = "Speed: " + speed + "km/h";
					Control.control.SpeedOUT.text = "Speed: " + speed + "km/h";
				} else {
					Control.control.Speed.text = speed + "km/h";
					Control.control.SpeedOUT.text = speed + "km/h";
					// The penalty is taken only on frames where frameCount mod 400 is 1, so it
					// applies about once per 400 frames while over the limit.
					if (Time.frameCount % 400 == 1)
						Control.AddScore (-1 * speedpenalty);
					Control.control.scoreTextpenalty.text = "speed limit penalty";
					Control.control.scoreTextpenaltyOUT.text = "speed limit penalty";
				}
		} else {
			snd.volume = 0;
		}
			


	}
}
