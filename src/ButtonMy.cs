/*
 * Tints the object gray while pressed and white on release or exit; a completed click sends the
 * object's name to MyButtomEvents.EventDown.
 */
using UnityEngine;

public class ButtonMy : MonoBehaviour
{
	void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = Color.white;
	}

    void OnMouseUpAsButton()
    {
       	GetComponent<Renderer>().material.color = Color.white;
	    FindObjectOfType<MyButtomEvents>().EventDown(gameObject.name);
    }

	void OnMouseDown()
	{
       	GetComponent<Renderer>().material.color = Color.gray;
    }
}
