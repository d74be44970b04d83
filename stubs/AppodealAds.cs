// A stand-in for the Appodeal ad SDK, an ad service that can't be had here: no ad network is reached.
// The client prints what it is asked to do.
using UnityEngine;

namespace AppodealAds.Unity.Common {
	public interface IAppodealAdsClient {
		void initialize ();
		void showSkippableVideo ();
	}
}

namespace AppodealAds.Unity.iOS {
}

namespace AppodealAds.Unity.Android {
	public class AndroidAppodealClient : AppodealAds.Unity.Common.IAppodealAdsClient {
		public void initialize () {
			Debug.Log ("Ads: initialised");
		}

		public void showSkippableVideo () {
			Debug.Log ("Ads: skippable video shown");
		}
	}
}
