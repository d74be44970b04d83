/*
 * When the object named like PLAYER enters this trigger, exit and Control.Stantion are set, which
 * starts Control's station handling.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public GameObject trainStart;
    public GameObject trainEnd;
	public bool exit;

    // Use this for initialization
    void Start ()
    {
		exit = false;
        trainStart = GameObject.Find("PLAYER");
        enddistance a = FindObjectOfType<enddistance>();
        trainEnd = a.gameObject;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == trainStart.name)
        {
            exit = true;
            Control.Stantion = true;
        }
        else if (other.name == trainEnd.name)
        {
        }
    }
}
