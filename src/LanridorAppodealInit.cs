/*
 * Calls Init on the sibling AppodealDemo after three unscaled seconds, then every 33 seconds.
 */
using UnityEngine;

public class LanridorAppodealInit : MonoBehaviour {
	float t=0;
	AppodealDemo ads;
	void Start() {
		ads = GetComponent<AppodealDemo>();
	}
	void Update () {
		t+=Time.unscaledDeltaTime;
		if (t>3) {
			ads.Init();
			t=-30;
		}
	}

}
