/*
 * Runs the player's train controls, HUD and station stops. Every control has two UI sets, one for
 * the cabin view and one for the outside view (the OUT fields). The slider handlers copy the
 * visible set to the other, and the score and capacity text goes to both. FixedUpdate eases the
 * throttle and brake toward the slider targets. Update fades the popups and runs the station logic
 * while Stantion is set. Score and several flags are static, so other scripts read and change them
 * directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;



public class Control : MonoBehaviour
{

    public AudioClip sound_door;
    public AudioClip Butt;
    public AudioClip ad;
    public AudioClip ad1;
    public AudioClip Toot;
    public AudioClip doorclose;
    public Camera GUICam;

    public Sprite sprite_open;
    public Sprite sprite_close;

    public bool Pause;
    private bool Quit;

    public ScreenFader screenFader;

    public GameObject resume;
    public GameObject replay;
    public GameObject quit;

    public GameObject center;
  
    private bool Butt_acceleration;
    /// <summary>
    /// acceleration is the throttle target taken from the sliders, and accelerationT is the value
    /// FixedUpdate eases toward it; breake and breakeT pair the same way for the brake.
    /// </summary>
    public float acceleration;
    public float accelerationT;
    public float breake;
    public float breakeT;
    public GameObject Icon_acceleration;
    public GameObject Cabin;

    public GameObject cabinOut;

    public GameObject spriteLevelCompl;

    public GameObject TrainObj;
    public Camera cam;

    public static bool Butt_stop;

    public int camN;
    public static int score;
    /// <summary>
    /// Butt_door is true while the doors are open; Stantion is set by the Exit trigger and switches
    /// Update into station handling.
    /// </summary>
    public static bool Butt_door;
    public static bool Stantion;
    public Animator[] traindoor;
   
    public Image openDoor;

    /// <summary>
    /// Awake sets this handle, and the static helpers AddScore, ChangeCapacity and CloseDoor reach
    /// the UI through it, so they need Awake to have run.
    /// </summary>
    public static Control control; 

    private float trainengine;
    private float trainbrakes;

    private AudioSource snd;
    public AudioSource snd1;

    public float distance;

    public GameObject dist;

    public GameObject[] camST;

    private bool playsnd;

    /// <summary>
    /// doorb tracks the door state for the open-door penalty check in StationActive.
    /// </summary>
    public bool doorb;

    public GameObject[] spawn;
    public bool spawnp;

    /// <summary>
    /// Chooses which tagged platform cameras StationActive collects; Start sets it to true.
    /// </summary>
    public static bool forward;


    /// <summary>
    /// True once the arrival setup in StationActive has run for the current stop; DeactivateStation
    /// clears it.
    /// </summary>
    public bool oneshot;

    [Header("Тексты")]
    public Text scoreText;
    public Text Speed;
    public Text scoreTextpenalty;
    public Text scoreTextadd;

    public Text Capacity;
    public Text CapacityChange;

    public Text SemaforAtt;
    public Text SpeedLimit;

    public Text scoreTextOUT;
    public Text SpeedOUT;
    public Text scoreTextpenaltyOUT;
    public Text scoreTextaddOUT;

    public Text CapacityOUT;
    public Text CapacityChangeOUT;

    public Text SemaforAttOUT;
    public Text SpeedLimitOUT;

    /// <summary>
    /// These are set in Start from upgrade values; accelerationD and breackpower are the per-tick
    /// easing steps used by FixedUpdate.
    /// </summary>
    public float enginepower,accelerationD,breackpower;

    public float capacity;
    public float breaker;

    /// <summary>
    /// Seconds left on the score and capacity popups, also used as their alpha, so a popup is fully
    /// opaque for about two seconds and then fades over the last one.
    /// </summary>
    public static float timeradd, timerchange;

    private bool _doorPenaltyGet;

    private int doorpenalty = 500;

    public bool ADSBoolStation;

    public Slider AccelerationSlider;
    public Slider BreackSlider;

    public Slider AccelerationSliderOUT;
    public Slider BreackSliderOUT;

    private static Control _instance = null;

    public GameObject PauseScreen;
    public GameObject GameScreen;
    public int semCount;

    /// <summary>
    /// _onStation and _doorsBeenOpened together decide the skipped-station penalty in
    /// DeactivateStation.
    /// </summary>
    private bool _onStation;

    private bool _doorsBeenOpened;

    public trainCar trainCar;

    /// <summary>
    /// Lazy lookup kept apart from control: the first Control found in the scene is cached on first
    /// use.
    /// </summary>
    public static Control Instance
    {
        get
        {
            if (_instance == null)
            {			
                _instance = FindObjectOfType<Control>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Награда денег в конце уровня
    /// </summary>
    public GameObject MoneyEarnScreen;
// ReSharper disable once RedundantDefaultMemberInitializer
    private static int moneyZeroCount = 0;

    public void Awake()
    {
        control = this;
    }

    private void Start()
    {
	    // Both slider pairs share the same handlers, which read whichever pair is visible and
	    // mirror it into the other.
	    AccelerationSlider.onValueChanged.AddListener((float a) => {ValueChangeCheck();});
	    BreackSlider.onValueChanged.AddListener((float a) => {ValueChangeCheckBreack();});

	    AccelerationSliderOUT.onValueChanged.AddListener((float a) => { ValueChangeCheck(); });
	    BreackSliderOUT.onValueChanged.AddListener((float a) => { ValueChangeCheckBreack(); });

		//Kind of car
	    cabinImage.sprite = cabinSprite[Global.TrainSelect];
		//UPGRADES
	    trainengine = PlayerPrefs.GetInt("TrainEngine", 0) * 0.001f;
		trainbrakes = PlayerPrefs.GetInt("TrainBrakes", 0) * 0.001f;
	    // Upgrade keys are "Svalue" + train index + slot, built left to right as strings, so train
	    // 1 slot 0 is "Svalue10". Slot 0 sets engine power, slot 1 the throttle step, and slot 2
	    // both brake values. With slot 0 at 8, enginepower = 0.1 + 8/80 = 0.2.
	    enginepower = 0.1f + PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + 0,0) / 80f;
        // With slot 1 at 5, accelerationD = 0.01 + 5/250 = 0.03 per physics tick.
        accelerationD = 0.01f + PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + 1, 0) / 250f;
        breaker = 0.4f + PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + 2, 0) / 20f;
        breackpower = 0.01f + PlayerPrefs.GetFloat("Svalue" + Global.TrainSelect + 2, 0) / 250f;

		//SETINGS BEFORE START
	    forward = true;
        Stantion = false;
        Butt_door = false;
		score = PlayerPrefs.GetInt("Score");
        control.scoreText.text = score.ToString();
	    control.scoreTextOUT.text = score.ToString();
		camN = 1;

		//OPEN CLOSE AND MAIN FUNCTIONS
  		acceleration = -2.5f; accelerationT = -2.5f;
        Cabin.SetActive(false); cabinOut.SetActive(false);
	    cam.transform.localPosition = new Vector3(0, 0.184f, 0);
	    cam.transform.localEulerAngles = new Vector3(24.5f, 0, 0);

        Butt_stop = false; Butt_acceleration = false;
       
		// Door animators are found by tag; StationActive repeats this lookup whenever iStation
		// reaches 1.
		GameObject[] traindoors = GameObject.FindGameObjectsWithTag("VagonAnimator");
		traindoor = new Animator[traindoors.Length];
		for (int i = 0; i < traindoor.Length; i++)
		{
			traindoor[i] = traindoors[i].GetComponent<Animator>();
		}
		snd = GetComponent<AudioSource>();
		spawn = GameObject.FindGameObjectsWithTag("spawn");
		// AddScore(0) rewrites both score labels in the "Score: n" form and shows "+0";
		// ChangeCapacity(0) fills both capacity labels.
		AddScore(0);
	    ChangeCapacity(0);
     
	    
    }

    /// <summary>
    /// The visible cabin picks which slider is the source. Setting value on the mirrored slider
    /// fires its onValueChanged too, so this runs a second time with both values already equal.
    /// </summary>
    public void ValueChangeCheck()
    {
	    if (Cabin.activeSelf)
	    {
		    acceleration = AccelerationSlider.value;
		    AccelerationSliderOUT.value = AccelerationSlider.value;	    
	    }
	    else
	    {
		    acceleration = AccelerationSliderOUT.value;
		    AccelerationSlider.value = AccelerationSliderOUT.value;
	    }

        // Pulling the throttle to -2.5 or lower sets the stop flag, and moving it above releases
        // the flag; StopButton(true) also moves the target to the slider minimum.
        if (acceleration <= -2.5f)
        {
            acceleration = -2.5f;
            StopButton(true);
        }
        else
            StopButton(false);
    }

    public void ValueChangeCheckBreack()
    {
	    if (Cabin.activeSelf)
	    {
		    breake = BreackSlider.value;
		    BreackSliderOUT.value = BreackSlider.value;	    
	    }
	    else
	    {
		    breake = BreackSliderOUT.value;
		    BreackSlider.value = BreackSliderOUT.value;
	    }
    }

    /// <summary>
    /// The throttle rises by accelerationD per tick but falls at a quarter of that. With
    /// accelerationD at 0.03, a rise of 1.5 takes 50 ticks and the same drop takes 200. Steps are
    /// not clamped to the target.
    /// </summary>
    void FixedUpdate()
    {
        //ACCELERATION DECELERATION AND BREAKE
        if (!Butt_stop)
        {
            if (accelerationT == acceleration)
            {
            }
            else if (accelerationT < acceleration)
            {
                accelerationT = accelerationT + accelerationD;
            }
            else if (accelerationT > acceleration)
            {
                accelerationT = accelerationT - accelerationD / 4;
            }

            //BREAKE
            if (breakeT == breake)
            {
            }
            else if (breakeT < breake)
            {
                breakeT = breakeT + breackpower;
            }
            else if (breakeT > breake)
            {
                breakeT = breakeT - breackpower;
            }
        }
        else
        {
            // While the stop flag is set, the brake moves twice as fast, and the throttle rises at
            // double rate and falls at full rate.
            if (breakeT == breake)
            {
            }
            else if (breakeT < breake)
            {
                breakeT = breakeT + breackpower*2;
            }
            else if (breakeT > breake)
            {
                breakeT = breakeT - breackpower*2;
            }

			if (accelerationT == acceleration)
			{
			}
			else if (accelerationT < acceleration)
			{
				accelerationT = accelerationT + accelerationD*2;
			}
			else if (accelerationT > acceleration)
			{
				accelerationT = accelerationT - accelerationD;
			}
        }

    }

    /// <summary>
    /// Acts only when the doors are open: OpenDoor then takes its closing branch, and the door
    /// sound also plays as a one-shot.
    /// </summary>
    public static void CloseDoor()
    {
        if (Butt_door == true)
        {
            Instance.OpenDoor();
            control.GetComponent<AudioSource>().PlayOneShot(control.sound_door);
        }
		Debug.Log("Show");
    }

    /// <summary>
    /// A negative amount marks the popup as a penalty and shows the signed number; other amounts
    /// show "+n". Setting timeradd to 3 starts the fade in Update. The total is clamped at 0 and
    /// each clamp is counted, so a score of 300 with sc -500 stores 0. The result is saved to
    /// PlayerPrefs right away.
    /// </summary>
    public static void AddScore(int sc)
    {
	    score = score + sc;
	    if (sc < 0) control.scoreTextpenalty.text = "penalty";
	    if (sc < 0) control.scoreTextpenaltyOUT.text = "penalty";
	    if (sc < 0) control.scoreTextadd.text = sc.ToString();
	    else control.scoreTextadd.text = "+" + sc;
		if (sc < 0) control.scoreTextaddOUT.text = sc.ToString();
	    else control.scoreTextaddOUT.text = "+" + sc;
	    control.scoreTextadd.color = new Color(1,1,1, 1);
        control.scoreTextpenalty.color = new Color(1, 1, 1, 1);
		control.scoreTextpenaltyOUT.color = new Color(1, 1, 1, 1);
	    timeradd = 3;
	    
        if (score < 0)
        {
            score = 0;
            moneyZeroCount++;
        }
        PlayerPrefs.SetInt("Score", score);
	    control.scoreText.text = "Score: " + score;
		control.scoreTextOUT.text = "Score: " + score;

    }

	/// <summary>
	/// A negative sc means passengers leaving, shown as " out-n". Any call marks the doors as
	/// opened for this stop, which DeactivateStation checks before the skipped-station penalty.
	/// CurrCapacity is clamped at 0 after the change.
	/// </summary>
	public static void ChangeCapacity(int sc)
	{
	    Train.Instance.CurrCapacity += sc;
		if (sc < 0)
		{
			control.CapacityChange.text = " out"+sc;
			control.CapacityChangeOUT.text = " out" + sc;
		}
		else
		{
		  	control.CapacityChange.text = "+"+sc;
			control.CapacityChangeOUT.text = "+" + sc;
		}
		control._doorsBeenOpened = true;
            

		control.CapacityChange.color = new Color(1, 1, 1, 1);
		timerchange = 3;

		if (Train.Instance.CurrCapacity < 0)
		{
			Train.Instance.CurrCapacity = 0;
		}
		control.Capacity.text = "Capacity: " + Train.Instance.CurrCapacity + " / " + Train.Instance.Capacity;
		control.CapacityOUT.text = "Capacity: " + Train.Instance.CurrCapacity + " / " + Train.Instance.Capacity;

	}

	/// <summary>
	/// Freezes game time and disables the train's AudioSource; Resume turns both back on.
	/// </summary>
	public void PauseCall()
	{
		Pause = true;
		PauseScreen.SetActive(true);
		GameScreen.SetActive(false);
		FindObjectOfType<Train>().GetComponent<AudioSource>().enabled = false;
		Time.timeScale = 0;
	}

    /// <summary>
    /// Time.deltaTime is 0 while timeScale is 0, so the popups keep their alpha during a pause.
    /// </summary>
    void Update()
    {
        #region ADD_TIMER
        if (timeradd > 0.0f)
        {
            timeradd -= Time.deltaTime;
	        control.scoreTextadd.color = new Color(1, 1, 1, timeradd);
	        control.scoreTextaddOUT.color = new Color(1, 1, 1, timeradd);
			control.scoreTextpenalty.color = new Color(1, 1, 1, timeradd);
			control.scoreTextpenaltyOUT.color = new Color(1, 1, 1, timeradd);
        }
        else
        {
            // Clearing the label once it has faded also removes any penalty reason written by
            // StationActive or DeactivateStation.
            control.scoreTextpenalty.text = null;
            control.scoreTextpenaltyOUT.text = null;
        }
	    #endregion
        if (timerchange > 0.0f)
        {
            timerchange -= Time.deltaTime;
	        control.CapacityChange.color = new Color(1, 1, 1, timerchange);
	        control.CapacityChangeOUT.color = new Color(1, 1, 1, timerchange);
        }
        else
        {
            control.CapacityChange.text = null;
        }

        // While Stantion is true, StationActive runs every frame. Once it turns false, the door
        // button still being enabled means a stop just ended, so DeactivateStation runs once and
        // disables the button. Otherwise the open-door penalty latch resets.
        if (!Pause)
        {
			if (Stantion)
	        {	StationActive();}	
	        else if (openDoor.enabled)
        	{
        	    DeactivateStation();
        	}
        	else
            { _doorPenaltyGet = false;}
    	}    
    }


    /// <summary>
    /// Outside a station, each press applies a view and advances camN: from 0 the cabin view (camN
    /// becomes 1), from 1 an outside view turned 180° (becomes 2), from 2 a lower outside view
    /// (becomes 0). At a station a press only cycles camN through 0..2, which StationActive uses as
    /// the camST index.
    /// </summary>
    public void CameraButton()
    {

        if (Stantion == false)
        {
            snd.clip = Butt; snd.Play();
            if (camN == 0)
            {

                Cabin.SetActive(true);
                cabinOut.SetActive(false);
                cam.transform.localPosition = new Vector3(0, 0.184f, 0);
                cam.transform.localEulerAngles = new Vector3(20.5f, 0, 0);
                cam.nearClipPlane = 0.3f;
                camN = 1;
            }
            else if (camN == 1)
            {

                Cabin.SetActive(false);
                cabinOut.SetActive(true);
                cam.transform.localPosition = new Vector3(0, 0.405f, 0);
                cam.transform.localEulerAngles = new Vector3(20.5f, 180, 0);
                cam.nearClipPlane = 0.3f;
                camN = 2;
            }
            else if (camN == 2)
            {
                Cabin.SetActive(false);
                cabinOut.SetActive(true);
                cam.transform.localPosition = new Vector3(0, 0.19f, 0);
                cam.transform.localEulerAngles = new Vector3(13.5f, 0, 0);
                cam.nearClipPlane = 0.3f;
                camN = 0;
            }
        }
        else
        {
            snd.clip = Butt; snd.Play();
            camN++;
            if (camN > 2)
            {
                camN = 0;
            }
        }

    }

    /// <summary>
    /// Toggles the doors according to Butt_door. Trains 0 to 2 play states named by their own
    /// index, train 3 reuses the index-0 states and train 4 the index-2 states, and any other index
    /// plays nothing.
    /// </summary>
    public void OpenDoor()
    {
        //Если дверь закрыта
        if (Butt_door == false)
        {
            openDoor.sprite = sprite_open;
            snd.clip = sound_door;
            snd.Play();
            Butt_door = true;
			doorb = true;
			for (int i = 0; i < traindoor.Length; i++)
			{
				if (Global.TrainSelect < 3)
				{
					traindoor[i].Play("opendoor " + Global.TrainSelect);
				}
				else
				{
					switch (Global.TrainSelect)
					{ 
							case 3:
							traindoor[i].Play("opendoor " + 0);
							break;
						case 4:
							traindoor[i].Play("opendoor " + 2);
							break;
					}
						
				} 
			}
            // Passengers spawn only when the speed is below 2. Each spawn point gets a peoples
            // prefab and takes 2 to 9 off capacity, because the integer Random.Range excludes its
            // upper bound. spawnp then blocks further spawns.
            if(spawnp == false)
            for (int i = 0; i < spawn.Length; i++)
            {
                if (Train.Instance.speed < 2)
                {
                    Instantiate(Resources.Load("peoples"), spawn[i].transform.position, Quaternion.identity);
                    ChangeCapacity(-1 * UnityEngine.Random.Range(2, 10));
                }
            }
            if (Train.Instance.speed < 2) spawnp = true;
        }
        else
        {
			doorb = false;
			for (int i = 0; i < traindoor.Length; i++)
				{
				if (Global.TrainSelect < 3)
				{
					traindoor[i].Play("closedoor " + Global.TrainSelect);
				}
				else
				{
					switch (Global.TrainSelect)
					{ 
							case 3:
							traindoor[i].Play("closedoor " + 0);
							break;
						case 4:
							traindoor[i].Play("closedoor " + 2);
							break;
					}
						
				} 
			}
            snd1.clip = doorclose;
            snd1.Play();
            openDoor.sprite = sprite_close;
            snd.clip = sound_door;
            snd.Play();
            Butt_door = false;
			// Closing the doors also notifies the first LanridorAppodealShow in the scene.
			FindObjectOfType<LanridorAppodealShow>().AdscCloseDoor();
        }
    }

    public void TootButton()
    {
        snd.clip = Butt; snd.Play();
        snd1.clip = Toot;
        snd1.Play();
    }




    /// <summary>
    /// Setting the flag pushes the throttle target to the slider minimum; clearing it leaves the
    /// target alone. FixedUpdate reads Butt_stop to choose the faster easing rates.
    /// </summary>
    public void StopButton(bool on)
    {
        Butt_stop = on;
        if (Butt_stop == true)
        {
            acceleration = AccelerationSlider.minValue;
        }
    }
    /// <summary>
    /// Runs every frame during a stop. The oneshot block runs once per arrival: it counts arrivals
    /// (1..15, then wrapping to 0), reports the count, resets the per-stop flags, switches to the
    /// outside view and collects the platform cameras tagged for the current direction.
    /// </summary>
    public void StationActive()
    {
	    if (!oneshot)
	    {
		    iStation++;
		    if (iStation > 15) iStation = 0;
			if (iStation == 1)
			{
			    GameObject[] traindoors = GameObject.FindGameObjectsWithTag("VagonAnimator");
			    traindoor = new Animator[traindoors.Length];
			    for (int i = 0; i < traindoor.Length; i++)
			    {
				    traindoor[i] = traindoors[i].GetComponent<Animator>();
			    }
			}
			

			LANRIDORFlurry.Instance.pSetEventKeyVal("Station Arrive", iStation.ToString());
		    _onStation = true;
			_doorsBeenOpened = false;
		    camN = 0;
		    oneshot = true;
		    // On arrival the first clip has a 39% chance (Range(0,100) > 60 hits 61..99); if that
		    // roll fails, a second roll may play the other clip.
		    if (playsnd == false)
		    {
			    if (UnityEngine.Random.Range(0, 100) > 60)
			    {
				    snd1.clip = ad;
				    snd1.Play();
				    playsnd = true;
			    }
			    else if (UnityEngine.Random.Range(0, 100) > 60)
			    {
				    snd1.clip = ad1;
				    snd1.Play();
				    playsnd = true;
			    }
		    }
		    // Вызов и ставим новые настройки камеры
		    if (forward == true)
		    {
			    camST = GameObject.FindGameObjectsWithTag("camst");
		    }
		    else
		    {
			    camST = GameObject.FindGameObjectsWithTag("camstback");
		    }
		    
		    openDoor.enabled = true;
		    Cabin.SetActive(false);
		    cabinOut.SetActive(true);

	    }
	    oneshot = true;
	    // On each frame after arrival, the rolls repeat at a 19% chance per clip until an
	    // announcement plays; playsnd stays set until DeactivateStation.
	    if (playsnd == false)
	    {
		    if (UnityEngine.Random.Range(0, 100) > 80)
		    {
			    snd1.clip = ad;
			    snd1.Play();
			    playsnd = true;
		    }
		    else if (UnityEngine.Random.Range(0, 100) > 80)
		    {
			    snd1.clip = ad1;
			    snd1.Play();
			    playsnd = true;
		    }
	    }
	    // camN indexes camST directly, so up to three objects must carry the active tag.
	    cam.transform.position = camST[camN].transform.position;
	    cam.transform.LookAt(center.transform.position);
	    cam.nearClipPlane = 0.3f;

	    // Open doors while speedLerpN is above -2.4 cost doorpenalty (500) once per stop. The
	    // reason text replaces the "penalty" label set by AddScore, and the latch holds until
	    // Update clears it outside a stop.
	    if (trainCar.speedLerpN > -2.4 && doorb == true)
	    {
		    if (!_doorPenaltyGet)
		    {
			    AddScore(-1 * doorpenalty);
			    scoreTextpenalty.text = "open door penalty";
				scoreTextpenaltyOUT.text = "open door penalty";
		    }
		    _doorPenaltyGet = true;
	    }

    }

    /// <summary>
    /// Leaves time at normal speed and the master volume at full.
    /// </summary>
    public void Resume()
    {
        snd.clip = Butt; snd.Play();
        PauseScreen.SetActive(false);
	    GameScreen.SetActive(true);
		FindObjectOfType<Train>().GetComponent<AudioSource>().enabled = true;
        AudioListener.volume = 1;
        Time.timeScale = 0;
        Pause = false;
        Time.timeScale = 1;
    }

    /// <summary>
    /// timeScale carries over into the next scene, so it is reset before loading, or the scene
    /// would start frozen after a pause.
    /// </summary>
    public void QuitButton()
    {

        snd.clip = Butt; snd.Play();
        Quit = true;
        Time.timeScale = 1;
        Application.LoadLevel("Menu");
    }

    public void ReplayButton()
    {
        snd.clip = Butt; snd.Play();
        Quit = true;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
    }

    /// <summary>
    /// Closes any open doors, restores the cabin view and resets the per-stop state. If nothing
    /// changed the capacity during the stop, it deducts 1000 points.
    /// </summary>
    public void DeactivateStation()
    {
        oneshot = false;

        if (Butt_door == true)
        {
			doorb = false;
			for (int i = 0; i < traindoor.Length; i++)
            traindoor[i].Play("closedoor " + (Global.TrainSelect == 3 ? 0 : Global.TrainSelect == 4 ? 2 : Global.TrainSelect)); 
            snd1.clip = doorclose;
            snd1.Play();
            openDoor.sprite = sprite_close;
            snd.clip = sound_door;
            snd.Play();
            Butt_door = false;
            cabinOut.SetActive(false);
        }
  
        openDoor.enabled = false;
        Cabin.SetActive(true);
        cabinOut.SetActive(false);
	    // _doorsBeenOpened is set only by ChangeCapacity and cleared on arrival, so any passenger
	    // change during the stop avoids the penalty.
	    if (!_doorsBeenOpened && _onStation)
        {
	        AddScore(-1 * 1000);
			control.scoreTextpenalty.text = "skipped station penalty";
        }
	    _doorsBeenOpened = false;
	    _onStation = true;
        //Camera Start Normal
        cam.transform.localPosition = new Vector3(0, 0.184f, 0);
	    cam.transform.localEulerAngles = new Vector3(20.5f, 0, 0);
		cam.nearClipPlane = 0.3f;
        camN = 1;
        playsnd = false;
    }

    /// <summary>
    /// Returns the element of obj nearest to ob by squared distance, or null if obj is empty. The
    /// random first pick is kept only when every element is at least 100 units away. With elements
    /// at 3 and 5 units, the first wins, since 9 &lt; 25.
    /// </summary>
    public GameObject closedbot(GameObject[] obj, GameObject ob)
    {

        float minimum = 10000;
        if (obj.Length > 0)
        {
            GameObject objout = obj[UnityEngine.Random.Range(0, obj.Length)];
            for (int i = 0; i < obj.Length; i++)
            {
                if ((ob.transform.position - obj[i].transform.position).sqrMagnitude < minimum)
                {
                    minimum = (ob.transform.position - obj[i].transform.position).sqrMagnitude;
                    objout = obj[i];
                }
            }
            return objout;
        }
        else
            return null;
    }

    int iStation;

	/// <summary>
	/// Start shows cabinSprite[Global.TrainSelect], so the array needs an entry for every
	/// selectable train index.
	/// </summary>
	public Image cabinImage;
	public Sprite[] cabinSprite;
}
