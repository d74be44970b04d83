/*
 * Hides tagged objects at or beyond a squared distance from this object and shows nearer ones.
 * Start checks all of them once, then Update rechecks one per frame in turn while on is true, so n
 * objects take n frames per sweep.
 */
using UnityEngine;

public class Optimizer : MonoBehaviour {
	public bool on;
	public float sqrDist;
	public int steps;
	public string gtag;

	private int x;
	private GameObject[] g;
	private Transform[] trg;
	private Vector3 vdist;

	private Transform tr;

	void Start () {

		tr = transform;

		g = GameObject.FindGameObjectsWithTag (gtag);
		trg = new Transform[g.Length];
		for (int i = 0; i < g.Length; i++) {
			trg [i] = g [i].transform;
			if (g [i] != null) {

				vdist = trg [i].position - tr.position;
				if (g [i].activeSelf) {
					// sqrDist is a squared value, so 2500 means 50 units. Both tests include
					// equality.
					if (vdist.sqrMagnitude >= sqrDist) {
						g [i].SetActive (false);
					}
				} else {
					if (vdist.sqrMagnitude <= sqrDist) {
						g [i].SetActive (true);
					}
				}
			}
		}
		Debug.Log ("<color=red>LOD OBJS = "+g.Length+"</color>");
	}
	

	void Update () {

		if (on && g.Length > 0) {
			x++;
			if (x >= g.Length) {
				x = 0;
			}

			if (g [x] != null) {
				vdist = trg [x].position - tr.position;
				if (g [x].activeSelf) {
					if (vdist.sqrMagnitude >= sqrDist) {
						g [x].SetActive (false);
					}
				} else {
					if (vdist.sqrMagnitude <= sqrDist) {
						g [x].SetActive (true);
					}
				}
			}
		}
	}
}
