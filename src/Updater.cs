/*
 * Caches all Station-tagged objects at start. It rescans them whenever Respavn raises its static
 * update flag, then clears that flag.
 */
using UnityEngine;

public class Updater : MonoBehaviour {
	int i;
	public GameObject[] station;
	public GameObject train;
	public GameObject[] trainbot;

	void Start () {
		station = GameObject.FindGameObjectsWithTag ("Station");
	}

	void Update () {
		if (Respavn.update) {
			station = GameObject.FindGameObjectsWithTag ("Station");
			Respavn.update = false;
		}
	}
}
