/*
 * Moves one train car around the waypoint loop built by Train. An engine car steers along the
 * waypoints itself. It eases speedLerpN toward Control's throttle minus brake and steps forward at
 * a speed derived from that value. Other cars trail their target at a fixed gap. The car named
 * PLAYER also reacts to trigger zones: these flip the map direction, choose the switch side, and
 * apply signal penalties using the shared SemaforManager. Start reads trainScr.path, so the code
 * relies on Train.Start having filled it first.
 */
using System;
using UnityEngine;

public class trainCar : MonoBehaviour {

	public GameObject target;
	public Train trainScr;
	public bool engine;
	public bool MainEngine;
	private bool oneshot;

	public float distanceMin;

	public GameObject TrainObj;
	public AudioSource audiobrakes;
	public AudioSource audiost;
	private int timesnd;
	private bool sndbrk;
	private bool playsndst;
	public float smoothRot = 2;
	public float rotCorrector = 1;
	public float trainDistCorrector = 3;
	/// <summary>
	/// Index in path of the waypoint the engine car is heading for.
	/// </summary>
	public int i = 1;

	public float enginepower;
	public float acceleration;
	public float capacity;
	public float breaker;

	public float disctance;
	public GameObject[] trains;

	public bool bot;
	public int indexer;


	public bool end;
	
	Transform myTr;

	public bool LeftOrRight;
	public GameObject FirstPoint;

	public bool FrontOrBack;
	public bool FrontOrBackC;
	public GameObject selectpath;
	private SemaforManager semaforManager;
	private ControlAddon controlAddon;

	int sempenalty = 100;

	public float wantedangle;
	public Quaternion BufferRotation;
	public GameObject bonustranform;
	public bool IsBonusTrain;

	public Transform[] path;
	/// <summary>
	/// -2.5 is the stopped value. Train maps it to 0 km/h, and each step of +1 adds 22 km/h.
	/// </summary>
	public float speedLerpN = -2.5f;
	public float timeLerp = 0.2f;

	public GameObject RightGlow, LeftGlow;

	private static trainCar tc;


	
	void Start () 
	{
		transform.parent = null;
		TrainObj.transform.parent = null;
		// These are the scene's shared waypoint Transforms, so every car's Start repeats the same
		// reorientation. Each waypoint ends up facing the next one, and engine cars slerp toward
		// that rotation.
		for(int b = 0;b < trainScr.path.Length - 1; b++)
		{
			trainScr.path [b].LookAt (trainScr.path[b + 1]);
		}
		path = trainScr.path;
		if (!bot) {
			i = 0;
			tc = this;
			myTr = transform;
			if (MainEngine) {
				for(int b = 0; b < trains.Length;b++)
				{
					if(b == Global.TrainSelect)
					{
						trains[b].SetActive (true);
					}else
					{
						trains[b] .SetActive (false);
					}
				}
				transform.position = path [i].position;

			} else {
				if (!end) {
					for(int b = 0; b < trains.Length;b++)
					{
						if(b == Global.TrainSelect)
						{
							trains[b].SetActive (true);
						}else
						{
							trains[b] .SetActive (false);
						}
					}
				} else {
					// A car marked end starts 75 units along -x from the first waypoint, since
					// (-25,0,0) is scaled by 3.
					transform.position = path [i].position + new Vector3 (-25, 0, 0) * 3;
				}
			}
			semaforManager = FindObjectOfType<SemaforManager> ();
			controlAddon = FindObjectOfType<ControlAddon> ();
				speedLerpN = -2.5f;
			transform.LookAt(trainScr.path[1]);
			wantedangle = transform.eulerAngles.y;
			// Closes the loop by pointing the last waypoint back at the first.
			path [trainScr.path.Length-1].LookAt (path [0]);
			TrainObj.transform.localRotation = transform.localRotation;
			// Replaces the LookAt heading above with the first waypoint's stored rotation, which
			// already faces path[1].
			transform.rotation = path [i].rotation;
			TrainObj.transform.position = transform.position;
			TrainObj.transform.LookAt (bonustranform.transform);
			
		} else {
			if (IsBonusTrain == false) {
				// Bots start between half and three quarters of the way round. With 100 waypoints,
				// rnd is 50 to 74, and the bonus car is placed two waypoints behind.
				int rnd = UnityEngine.Random.Range (trainScr.path.Length / 2, trainScr.path.Length - trainScr.path.Length / 4);
				tc = this;
				myTr = transform;
				transform.position = trainScr.path [rnd].position;
				i = rnd;
				wantedangle = transform.eulerAngles.y;
				transform.LookAt (trainScr.path [rnd + 1]);
				TrainObj.transform.position = transform.position;
				TrainObj.transform.LookAt (bonustranform.transform);
				bonustranform.transform.position = trainScr.path [rnd - 2].position;
				bonustranform.GetComponent<trainCar> ().i = rnd - 2;
			}
		}
	}

	public Transform targetTrain;
	bool firstrun;
	void FixedUpdate ()
	{
		if (!Control.Instance.Pause) {
			if (engine) {
				timesnd--;
				// The last index wraps to 1, not 0, so the next waypoint targeted is the second
				// one.
				if (i == path.Length - 1) {
					i = 1;
				} else {
					disctance = (transform.position - path [i].position).magnitude;
					transform.rotation = Quaternion.Slerp (transform.rotation, path [i].rotation, Time.deltaTime * 1.5f);
					if (disctance < 2) {
						i++;
					}
				}
					
				if(Control.Butt_stop) {
					// Holding stop replaces the default easing rate of 0.2 with Control's breaker
					// value.
					timeLerp = Control.control.breaker;
				} else {
					timeLerp = 0.2f;
				}

				float total = Control.control.accelerationT - Control.control.breakeT;
				// For example, easing from -2.5 toward a total of 0 with timeLerp 0.2 uses a
				// factor of 0.002, so the first step moves speedLerpN by 0.005.
				speedLerpN = Mathf.Lerp(speedLerpN, total, 0.01f * timeLerp);

				// Lerp only approaches its target, so a nearly stopped car that is still braking
				// is snapped to exactly -2.5.
				if(speedLerpN < -2.48f && total < -2.4f)
					speedLerpN = -2.5f;

				if(MainEngine)
				{
					// The field of view narrows toward 60 under braking and widens toward 100
					// under throttle, scaled by accelerationT squared.
					if(Control.control.cam.fieldOfView > 60 && total < 0)
					{
						Control.control.cam.fieldOfView = Mathf.Lerp (Control.control.cam.fieldOfView, Control.control.cam.fieldOfView - Mathf.Pow (Control.control.accelerationT,2), Time.deltaTime);
					}
					if(Control.control.cam.fieldOfView < 100 && total > 0)
					{
						Control.control.cam.fieldOfView = Mathf.Lerp (Control.control.cam.fieldOfView, Control.control.cam.fieldOfView + Mathf.Pow (Control.control.accelerationT / 2,2), Time.deltaTime*6);
					}
				}
				TrainObj.transform.position = target.transform.position;
				// The brake and start sounds alternate, because each one arms the other. After a
				// brake sound, timesnd blocks another one for about 1000 fixed steps.
				if (speedLerpN > Control.control.accelerationT && !bot && speedLerpN < -2.3f && sndbrk == true && timesnd < 0) {
					Debug.Log ("break");
					audiobrakes.Play ();
					timesnd = 1000;
					sndbrk = false;
					playsndst = true;
				}	
			
				// The start sound plays once the car is above -2.3 and still easing up toward the
				// throttle target.
				if (!bot && speedLerpN < Control.control.accelerationT && playsndst == true && speedLerpN > -2.3f) {
					sndbrk = true;
					audiost.Play ();
					playsndst = false;

				}	
				// Below -2.4 the car stays still. Above it, the car moves
				// enginepower*(speedLerpN+2.5) per fixed step; for example 0.1*2.5 = 0.25 units at
				// speedLerpN 0.
				if (speedLerpN > -2.4f) {
					transform.position = Vector3.MoveTowards (transform.position, path [i].position, Control.control.enginepower * (speedLerpN + 2.5f));
					TrainObj.transform.localPosition = transform.localPosition;
				}
				TrainObj.transform.LookAt (bonustranform.transform);
				
			} else {
				// Trailing cars turn at a rate scaled by the lead car's speed, so they do not turn
				// at -2.5. They sit trainDistCorrector units behind their target along their own
				// forward axis.
				myTr.rotation = Quaternion.Slerp (myTr.rotation, target.transform.rotation, (trainScr.trainCar.speedLerpN + 2.5f)*  smoothRot);
				myTr.position = target.transform.position - myTr.TransformDirection (Vector3.forward * trainDistCorrector);
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		// Only the car named PLAYER responds to trigger zones.
		if (gameObject.name == "PLAYER") {
			if (other.name == "MapInvertBack") {
				Control.forward = false;
				MapStation tempBack = FindObjectOfType<MapStation>();
				if (tempBack) {
					tempBack.Back ();
				}
			}
			if (other.name == "BOOLL") {
				Debug.Log (other.tag);
						// BOOLL and BOOLR set opposite values for Global.right, and each one
						// inverts its value when Global.reverse is true.
						if (!Global.reverse) {
								Global.right = false;
								Debug.Log ("Лево и едем Вперед");
						} else {
								Global.right = true;
				Debug.Log ("Лево и едем Назад");
						}
			}
			if (other.name == "BOOLR") {
				Debug.Log (other.tag);
			if (!Global.reverse) {
				Global.right = true;
				Debug.Log ("Right и едем Вперед");
			} else {
				Global.right = false;
				Debug.Log ("Right и едем Назад");
			}
			}
			if (other.name== "MapInvertForw") {
				Control.forward = true;
				MapStation tempForw = FindObjectOfType<MapStation> ();
				if (tempForw) {
					tempForw.Forw ();
				}
			}
			if (other.name == "SemaforPref") {
				Control.Instance.SemaforAtt.enabled = false;
				Control.Instance.SemaforAttOUT.enabled = false;
				// Passing the signal while it is not green costs 100 points.
				if (!semaforManager.isGreen) {
					Control.AddScore (-1 * sempenalty);
					Control.control.scoreTextpenalty.text = "semafor  penalty";
					Control.control.scoreTextpenaltyOUT.text = "semafor  penalty";
				}
			}
			if (other.tag == "SemaforAtt") {
				 
				// semCount cycles 0, 1, 0. The first SemaforAtt zone shows the warning, and the
				// next one only resets the count.
				Control.Instance.semCount++;
				if (Control.Instance.semCount > 1)
					Control.Instance.semCount = 0;
				else if (Control.Instance.semCount == 1) {
					Control.Instance.SemaforAtt.enabled = true;
					Control.Instance.SemaforAttOUT.enabled = true;
				}
			}
		}
	}

}
