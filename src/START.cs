/*
 * A component that does no startup or per-frame work.
 */
using UnityEngine;
public class START : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
