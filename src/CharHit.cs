/*
 * When this object enters a collider named like its AI's exitObj, it adds 10 points and is
 * replaced by a Respavn prefab at its current pose.
 */
using UnityEngine;

public class CharHit : MonoBehaviour
{
	private Vector3 reP;
	private Vector3 reR;
	public Respavn res;
	public AI ai;
	void Start()
	{
		reP = transform.position;
		reR = transform.eulerAngles;
		ai = GetComponent<AI>();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.name == ai.exitObj.name)
		{
			Control.score += 10;
			GameObject rObj = (GameObject)Instantiate(Resources.Load("Respavn", typeof(GameObject)));
			rObj.transform.position = transform.position;
			rObj.transform.eulerAngles = transform.eulerAngles;
			res = rObj.GetComponent<Respavn>();
			// The replacement gets the pose recorded in Start, not the current one.
			res.reP = reP;
			res.reR = reR;
			res.objname = name;
			res.tempExitObj = ai.exitObj.transform;
			Destroy(gameObject);
		}
	}
}
