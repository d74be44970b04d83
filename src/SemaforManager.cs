/*
 * Runs a traffic light on a fixed-step counter. It is red after each reset, green from targTime1,
 * blinking gray and green over the last 200 steps before targTime2, then red again with the
 * counter reset. trainCar reads isGreen to decide a signal penalty.
 */
using UnityEngine;

public class SemaforManager : MonoBehaviour {
	public Material mat;
	public Texture red, green,gray;
	public int timer;
	private int tickSignGreen;
	public int targTime1=500;
	public int targTime2=1000;
	public bool isGreen = true;
	// Use this for initialization
	void Start () {
		targTime1 = Random.Range (500, 800);
		targTime2 = targTime1 + 1000;
	}
	
	void FixedUpdate () {
		if (timer == targTime1) {
			mat.mainTexture = green;
			isGreen = true;
		}
		
		if (timer > targTime2 - 200 && timer < targTime2) {
			tickSignGreen++;
			if (tickSignGreen < 25)
			{
				mat.mainTexture = gray;
			}
			if (tickSignGreen > 25)
				mat.mainTexture = green;
			if (tickSignGreen > 50)
				tickSignGreen = 0;
		}
		
		if (timer >= targTime2) {
			mat.mainTexture = red;
			isGreen = false;
			timer = 0;
			tickSignGreen = 0;
		}
		timer++;	
					
	}
}
