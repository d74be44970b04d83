/*
 * The line map follows the direction of travel: Back shows its back view and hides the forward
 * one, Forw does the reverse.
 */
using UnityEngine;

public class MapStation : MonoBehaviour {
	public GameObject back;
	public GameObject forw;

	public void Back () {
		back.SetActive (true);
		forw.SetActive (false);
	}

	public void Forw () {
		back.SetActive (false);
		forw.SetActive (true);
	}
}
