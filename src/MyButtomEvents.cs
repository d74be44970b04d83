/*
 * Takes the name of a released 3D button (ButtonMy) and sends it as a message to this object, so a
 * button named after a handler, such as TootButton or OpenDoor, runs it on the components here.
 */
using UnityEngine;

public class MyButtomEvents : MonoBehaviour {
	public void EventDown(string buttonName) {
		SendMessage (buttonName);
	}
}
