using UnityEngine;

public class ControlAddon : MonoBehaviour
{
	public SpriteRenderer engine;
	
	public Renderer engineFailed;
	public Renderer stationFailed;
	public Renderer stopFailed;
	public Renderer doorFailed;
	
	private trainCar trainCar;
	private static ControlAddon cA;
	private bool timerSart;
	private int timerDelay;
	public float warnSpeedTime;
	public int signWarn;
	private bool myUpdate = true;
	public float tempMinSpeed = 5;
	// Use this for initialization
	void Awake ()
	{
		cA = this;
		trainCar[] tC = FindObjectsOfType<trainCar>();
		for (int i = 0; i < tC.Length; i++)
		{
			if(tC[i].engine)trainCar = tC[i];
		}
	    tempMinSpeed = 5;
	}

	public static float GetSpeed()
	{
		return cA.trainCar.speedLerpN;
	}
	

	// Update is called once per frame
	void Update ()
	{
		if (timerSart)
		{ 
			timerDelay++;
			if (timerDelay == 65)
			{
				Time.timeScale = 1;
				Application.LoadLevel("Menu3");
			}
		}
		if (myUpdate)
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
		myUpdate = false;
		timerSart = true;
		if (type == "Engine") engineFailed.enabled = true;
		if (type == "Station") stationFailed.enabled = true;
		if (type == "Semafor") stopFailed.enabled = true;
		if (type == "Door") doorFailed.enabled = true;
		Control.control.Pause = true;
		Control.control.screenFader.fadeState = ScreenFader.FadeState.Pausa;
		Train tr = FindObjectOfType<Train>();
		tr.GetComponent<AudioSource>().enabled = false;
		Time.timeScale = 0;
	}
}
