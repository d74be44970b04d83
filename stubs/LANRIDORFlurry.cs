// A stand-in for the Flurry analytics service, which can't be had here: it prints each event and its value.
using UnityEngine;

public class LANRIDORFlurry {
	public static readonly LANRIDORFlurry Instance = new LANRIDORFlurry ();

	public void pSetEventKeyVal (string eventName, string value) {
		Debug.Log ("Analytics: " + eventName + " = " + value);
	}
}
