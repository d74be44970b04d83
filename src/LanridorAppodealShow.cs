/*
 * Shows skippable videos through the sibling AppodealDemo on a repeating unscaled timer, on every
 * second pause or menu call, and on door calls outside a 15-second cooldown.
 */
using UnityEngine;

public class LanridorAppodealShow : MonoBehaviour {
    public bool showOnEnable;
    private AppodealDemo ads;

    public int adscPause = 0;
    public int adscMenu = 0;
    public float ftDoor;

    public float timer = 120, delay=5;
    private float t = 9999;

    private void Awake() {
        t = 9999;
    }
        void Start()
	{
        ads = GetComponent<AppodealDemo>();		

        if (showOnEnable)
            t = delay;
        else
            t = timer;

    }

    public void AdscPause(){		
		adscPause++;
		// The second call shows an ad and resets the count; the count is then saved to
		// PlayerPrefs.
		if (adscPause > 1) {
			adscPause = 0;
			ShowAds();
		}
        PlayerPrefs.SetInt("adscPause", adscPause);
	}

	public void AdscMenu(){		
		adscMenu++;
		if (adscMenu > 1) {
			adscMenu = 0;
			ShowAds();
		}
        PlayerPrefs.SetInt("adscMenu", adscMenu);
    }

	public void AdscCloseDoor(){		
		if (ftDoor == 0){			
			ftDoor = 15;
			ShowAds();
		}
	}

	public void ShowAds()
	{
		ads.showSkippableVideo();

	}

	
	void Update ()
	{
        // The cooldown counts scaled time, so it stops while timeScale is zero; the ad timer below
        // keeps running.
        ftDoor -= Time.deltaTime;	

		if (ftDoor < 0) {
			ftDoor = 0;
		}			
		
		t-=Time.unscaledDeltaTime;
		if (t<0) {			
			ads.showSkippableVideo();
			t = timer;
		}
	}
}
