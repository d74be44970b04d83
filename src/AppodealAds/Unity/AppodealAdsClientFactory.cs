using Core = AppodealAds.Unity.Common;
using Android = AppodealAds.Unity.Android;
using IOS = AppodealAds.Unity.iOS;

namespace AppodealAds.Unity {
	class AppodealAdsClientFactory {

		internal static AppodealAds.Unity.Common.IAppodealAdsClient GetAppodealAdsClient() {

			#if UNITY_IPHONE && !UNITY_EDITOR
			return new IOS.IosAppodealClient();
			#elif UNITY_ANDROID && !UNITY_EDITOR
			return new Android.AndroidAppodealClient();
			#else
			return new Android.AndroidAppodealClient();
			#endif
		}
	}
}
