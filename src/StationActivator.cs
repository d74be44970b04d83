/*
 * Turns on CurrentStation when a collider whose name matches the PLAYER object, looked up once in
 * Start, enters this trigger.
 */
using UnityEngine;

public class StationActivator : MonoBehaviour {

	private GameObject trainStart;
	public GameObject CurrentStation;
	void Start () {
        
            trainStart = GameObject.Find("PLAYER");

	}
	

	void OnTriggerEnter(Collider other) {
		if (other.name == trainStart.name) {
			CurrentStation.SetActive (true);
		}
	}
}
