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
			GameObject nterface = (GameObject)Instantiate (Resources.Load (objname, typeof(GameObject)));
			nterface.transform.position = new Vector3 (reP.x, reP.y, reP.z);
			nterface.transform.eulerAngles = new Vector3 (reR.x, reR.y, reR.z);
			nterface.name = objname;
			nterface.GetComponent<AI> ().exitObj = tempExitObj.gameObject;
			update = true;
			Destroy (gameObject);
		}
	}
}
