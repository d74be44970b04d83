/*
 * Holds static state shared across scenes: the reverse and right flags, the chosen train index,
 * score, level and two struct arrays. TrainSelect fills these arrays from saved preferences and
 * sliders, and InitScript reads the selected train's wagon count from them.
 */
using UnityEngine;

public static class Global
{
	public static float DAMAGEPlayer;
	public static bool reverse = false;
	public static bool right = false;
	public static int TrainSelect = 0;
	public static int Score = 0;
	public static int currentLVL = 0;

	public struct Ship
	{
		public string name;
		public float spent;
		public float health;
		public float speed;
		public float rotationspeed;
		public float damage;
		public float range;
		public float boom;
		public float accuracy;
		public int canon;
		public float bullettime;
	}

	public struct TrainStat
	{

		public string name;
		public float spent;
		public float speed;
		public float engine;
		public float breakes;
		public int vagoncount;
		public System.Collections.Generic.List<float> vagon;
		public float peoplesinvagon;
	}

	public static Ship[] ships = new Ship[7];
	public static TrainStat[] train= new TrainStat[6];

}
