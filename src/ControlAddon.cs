/*
 * Watches the engine car's speed and ends the run on failure. Awake keeps the last trainCar
 * flagged as engine. ControlSpeed blinks the warning sprite above speed 20 and calls Lose after
 * more than 10 seconds there, resetting when the speed drops below 0.15. Lose shows the marker for
 * its type, pauses Control, freezes time and starts the delay before Menu3.
 */
using UnityEngine;

public class ControlAddon : MonoBehaviour
{
	public SpriteRenderer engine;
	
	public Renderer engineFailed;
	public Renderer stationFailed;
	public Renderer stopFailed;
	public Renderer doorFailed;
	
	private trainCar trainCar;
	private static ControlAddon instance;
	private bool timerStart;
	private int timerDelay;
	public float warnSpeedTime;
	public int signWarn;
	private bool checkSpeed = true;
	public float tempMinSpeed = 5;
	// Use this for initialization
	void Awake ()
	{
		instance = this;
		trainCar[] trainCars = FindObjectsOfType<trainCar>();
		for (int i = 0; i < trainCars.Length; i++)
		{
			if(trainCars[i].engine)trainCar = trainCars[i];
		}
	    tempMinSpeed = 5;
	}

	public static float GetSpeed()
	{
		return instance.trainCar.speedLerpN;
	}
	

	// Update is called once per frame
	void Update ()
	{
		if (timerStart)
		{ 
			// Update still runs while timeScale is 0, so counting frames lets the delay pass when
			// deltaTime would be 0.
			timerDelay++;
			if (timerDelay == 65)
			{
				Time.timeScale = 1;
				Application.LoadLevel("Menu3");
			}
		}
		if (checkSpeed)
		{
			ControlSpeed();
		}

	}
	void ControlSpeed()
	{
		if (trainCar.speedLerpN > 20)
		{
			warnSpeedTime += Time.deltaTime;
			signWarn++;
			if(signWarn < 15) engine.enabled = true; 
			if(signWarn > 15) engine.enabled = false;
			if (signWarn == 30) signWarn = 0;
			if (warnSpeedTime > 10)
			{
				Lose("Engine");
			}  
		}

		if (trainCar.speedLerpN < 0.15f)
		{
			warnSpeedTime = 0;
			signWarn = 0;  
		}
	}

	/// <summary>
	/// Records the lowest speed while Stantion is set; after the stop, a minimum above -2.49 calls
	/// Lose("Station") and the tracker resets to 5.
	/// </summary>
	void ControlStation()
	{
		if (Control.Stantion)
		{
			if (tempMinSpeed > trainCar.speedLerpN)
			{
			  tempMinSpeed = trainCar.speedLerpN;
			}  
		}
		else if(tempMinSpeed < 5)
		{     
			if (tempMinSpeed > -2.49f) Lose("Station");
			tempMinSpeed = 5;
		}
	}

	public void Lose(string type)
	{
		checkSpeed = false;
		timerStart = true;
		if (type == "Engine") engineFailed.enabled = true;
		if (type == "Station") stationFailed.enabled = true;
		if (type == "Semafor") stopFailed.enabled = true;
		if (type == "Door") doorFailed.enabled = true;
		Control.control.Pause = true;
		Control.control.screenFader.fadeState = ScreenFader.FadeState.Pausa;
		FindObjectOfType<Train>().GetComponent<AudioSource>().enabled = false;
		Time.timeScale = 0;
	}
}
