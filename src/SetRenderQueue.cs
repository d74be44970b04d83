/*
 * At start, writes render queue values into the Renderer's shared materials, which changes every
 * object that uses them.
 */
using UnityEngine;

[AddComponentMenu("Effects/SetRenderQueue")]
[RequireComponent(typeof(Renderer))]
public class SetRenderQueue : MonoBehaviour {

    public int[] queues;
    public int queue = 1;

	// Use this for initialization
	protected void Start () {
        if (!GetComponent<Renderer> () ||
            !GetComponent<Renderer> ().sharedMaterial ||
            queues == null) {
			return;
		}

        GetComponent<Renderer>().sharedMaterial.renderQueue = queue;

        // Stops at the shorter array; a nonempty queues overrides queue on the first material.
        for (var i = 0; i < queues.Length && i < GetComponent<Renderer>().sharedMaterials.Length; i++) {
            GetComponent<Renderer>().sharedMaterials[i].renderQueue = queues[i];
        }
    }
}
