/*
 * A pedestrian: walks toward exitObj at a set speed, facing it, until CharHit meets the exit.
 */
using UnityEngine;

public class AI : MonoBehaviour {
	public GameObject exitObj;
	public float speed = 1.5f;

	void Update () {
		transform.LookAt (exitObj.transform);
		transform.position = Vector3.MoveTowards (transform.position, exitObj.transform.position, speed * Time.deltaTime);
	}
}
