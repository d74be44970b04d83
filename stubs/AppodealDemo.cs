// A stand-in for the ad SDK's component that LanridorAppodealInit and LanridorAppodealShow find beside
// them: Init gets a client from AppodealAdsClientFactory and initialises it, and showSkippableVideo
// shows a video through it once initialised.
using UnityEngine;
using AppodealAds.Unity;
using AppodealAds.Unity.Common;

public class AppodealDemo : MonoBehaviour {
	IAppodealAdsClient client;

	public void Init () {
		client = AppodealAdsClientFactory.GetAppodealAdsClient ();
		client.initialize ();
	}

	public void showSkippableVideo () {
		if (client != null)
			client.showSkippableVideo ();
	}
}
