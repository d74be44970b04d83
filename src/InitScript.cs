/*
 * Spawns the first line prefab, then enables one wagon object for each wagon counted in the
 * selected train's stats.
 */
using UnityEngine;

public class InitScript : MonoBehaviour {
	public GameObject[] Lines;
	public GameObject[] Trains;

	public Train MainTrain;
	public trainCar MainCar;

	private int line;
	private int level;
	private int train;

	public int[,] LinesLevelsStarts;


	void Awake()
	{
		Instantiate (Lines [0]);
		for (int a = 0; a <Global.train[Global.TrainSelect].vagoncount; a++) {
			Trains [a].SetActive (true);
			// Each wagon adds 15 plus 3 per level stored under Trainlist, wagon index and train
			// index; for example, wagon 1 of train 0 reads Trainlist10, and level 2 there adds 21.
			Train.Instance.Capacity += 15 + 3 * PlayerPrefs.GetInt ("Trainlist" + a+Global.TrainSelect, 0);
		}
	}
}
