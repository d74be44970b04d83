/*
 * When a collider named PLAYER enters, turns the station off, sets Control's spawnp and Stantion
 * to false, calls CloseDoor and restores time scale to 1.
 */
using UnityEngine;

public class StationDeactivator : MonoBehaviour {
	private GameObject trainEnd;
	public GameObject CurrentStation;
	void Start () {
		trainEnd = FindObjectOfType<enddistance>().gameObject;
	}


	void OnTriggerEnter(Collider other) {
		if (other.name == "PLAYER") {
			CurrentStation.SetActive (false);

			Control.Instance.spawnp = false;
			Control.Stantion = false;
			Control.CloseDoor ();
			Time.timeScale = 1f;
		}
	}


}
