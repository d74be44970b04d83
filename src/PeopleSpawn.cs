/*
 * Shows or hides the platform crowd that it holds.
 */
using UnityEngine;

public class PeopleSpawn : MonoBehaviour {
	public GameObject[] people;

	public void On () {
		Show (true);
	}

	public void Off () {
		Show (false);
	}

	void Show (bool on) {
		for (int i = 0; i < people.Length; i++)
			people [i].SetActive (on);
	}
}
