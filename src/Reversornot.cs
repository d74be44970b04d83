/*
 * On a reversed map, sets the Train object's yaw during Awake, to 0 in scene Game2 and 180 in
 * Game1, keeping its X and Z angles. Other scenes and forward maps leave it unchanged.
 */
using UnityEngine;

public class Reversornot : MonoBehaviour {
public GameObject ReverseTrain;
    public GameObject Train;
    public GameObject[] meshMain;
	// Use this for initialization
	void Awake () {
        if (Global.reverse==true)
        {

            if (Application.loadedLevelName == "Game2")
            {
                Debug.Log("Обратная карта");
                Train.transform.eulerAngles = new Vector3(Train.transform.eulerAngles.x, 0, Train.transform.eulerAngles.z);

            }
            if (Application.loadedLevelName == "Game1")
            {
                Debug.Log("Обратная карта");
                Train.transform.eulerAngles = new Vector3(Train.transform.eulerAngles.x, 180, Train.transform.eulerAngles.z);

            }
        } 
    

    
}
	

}
