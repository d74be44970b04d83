/*
 * Marks the train's last wagon; Exit and StationDeactivator find it.
 */
using UnityEngine;

public class enddistance : MonoBehaviour {
}
