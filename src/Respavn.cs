using UnityEngine;

public class Respavn : MonoBehaviour {
	// Raised when a pedestrian is brought back, so that Updater reads the stations again.
	public static bool update;
	public Vector3 reP;
	public Vector3 reR;
	public Transform tempExitObj;
	public string objname;	
	float distanceMin;
	GameObject target;
	// Use this for initialization
	void Start () {
		distanceMin = 100f;
		target = GameObject.Find ("PLAYER");
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance (target.transform.position, transform.position);
		if (distance > distanceMin) { 
			GameObject pedestrian = (GameObject)Instantiate (Resources.Load (objname, typeof(GameObject)));
			pedestrian.transform.position = reP;
			pedestrian.transform.eulerAngles = reR;
			pedestrian.name = objname;
			pedestrian.GetComponent<AI> ().exitObj = tempExitObj.gameObject;
			update = true;
			Destroy (gameObject);
		}
	}
}
