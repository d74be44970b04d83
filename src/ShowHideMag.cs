/*
 * Shows or hides mag according to the flag given to Mag.
 */
using UnityEngine;

public class ShowHideMag : MonoBehaviour {
    public GameObject mag;
    public void Mag(bool b)
    {
        mag.SetActive(b);
    }
}
