/*
 * Culls child renderers by their horizontal distance from the main camera. Start wraps each
 * Renderer together with its x/z position. Every 16th Update then enables the renderers within
 * distDraw and disables the rest, and isDraw makes sure a renderer is only toggled when its state
 * actually changes.
 */
using UnityEngine;

public class TreeOptimizator : MonoBehaviour {

	public TreeOpti[] trees;
	Transform camTr;

	public float distDraw = 300;
	// Use this for initialization
	void Start () {
		Renderer[] renders = transform.GetComponentsInChildren<Renderer> ();
		trees = new TreeOpti[renders.Length];
		for (int b = 0; b < renders.Length; b++) {
			trees [b] = new  TreeOpti (renders [b], renders [b].transform.position);
		}
		camTr = Camera.main.transform;

	}

	int timer;
	Vector2 vPosCamera;
	
	// Update is called once per frame
	void Update () {
		timer++;
		if (timer > 15) {
			timer = 0;
			vPosCamera.x = camTr.position.x;
			vPosCamera.y = camTr.position.z;
			for (int b = 0; b < trees.Length; b++) {
				// Height is ignored here. Positions are taken once in Start, so a tree that moves
				// later is still judged by its old spot.
				if (Distance (vPosCamera, trees [b].vPos) > distDraw) {
					if (trees [b].isDraw) {
						trees [b].rend.enabled = false;
						trees [b].isDraw = false;
					}
				} else {
					if (!trees [b].isDraw) {
						trees [b].rend.enabled = true;
						trees [b].isDraw = true;
					}
				}
			}
		}
	}
	Vector2 vector = new Vector2(0,0);
	public float Distance(Vector2 a,Vector2 b)
	{
		
		vector.x = a.x - b.x;
		vector.y = a.y - b.y;
		// For example, a camera at (0,0) and a tree at (300,400) are 500 apart, which is beyond
		// the default distDraw of 300.
		return (float)System.Math.Sqrt (vector.x * vector.x + vector.y * vector.y); 
	}

	public class TreeOpti {
		public Renderer rend;
		public Vector2 vPos;
		public bool isDraw = true;

		public TreeOpti (Renderer r, Vector3 v) {
			rend = r;
			vPos.x = v.x;
			vPos.y = v.z;
		}
	}
}
