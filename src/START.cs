/*
 * A component that does no startup or per-frame work.
 */
using UnityEngine;
using Assets.ExceptionsAndExp;
public class START : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
