/*
 * Four water motion modes: directional, island, flowmap and still.
 */
using UnityEngine;

public enum WaterMovementType {
	directional,
	island,
	flowmap,
	still
}
