// Stand-ins for the ad, analytics and billing SDKs the scripts call (GssAdSdk, AlternateAdCall,
// Chartboost, Unity Ads, GSSAndroidInApp). With no ad server or store here they log what they
// are asked; billing always answers unpaid and never calls PurchaseSuccessful.
using UnityEngine;

namespace GssAdSdk {
	public static class MelrovikAds {
		public static void logScreen(string screen) => Debug.Log("MelrovikAds.logScreen: " + screen);
		public static void init(string data) => Debug.Log("MelrovikAds.init: " + data);
		public static void destroyBanners() => Debug.Log("MelrovikAds.destroyBanners");
		public static void removeAllAds() => Debug.Log("MelrovikAds.removeAllAds");
		public static void onApplicationQuit() => Debug.Log("MelrovikAds.onApplicationQuit");
	}

	/// <summary>Receives the ad server's answer; with no server here it fails once, on Awake.</summary>
	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour {
		public abstract void NetworkCallSuccess(string data);
		public abstract void NetworkCallFailure(string errorMsg);
		protected void Awake() => NetworkCallFailure("no ad server");
	}
}

public static class AlternateAdCall {
	public static void CallInterstitialAd(string screen) => Debug.Log("AlternateAdCall.CallInterstitialAd: " + screen);
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class Chartboost {
		internal static bool cached;
		public static bool hasInterstitial(CBLocation location) => cached;
		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost.cacheInterstitial"); cached = true; }
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost.showInterstitial"); cached = false; }
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static bool initialized;
		public static void Initialize(string gameId, bool testMode) { Debug.Log("Advertisement.Initialize: " + gameId); initialized = true; }
		public static bool isReady() => initialized;
		public static void Show() => Debug.Log("Advertisement.Show");
	}
}

namespace GSSAndroidInApp {
	public interface IinAppPurchaseEvents {
		void PurchaseSuccessful(string Id);
	}

	public static class AndroidInAppPurchases {
		public static void PurchaseItem(string id, IinAppPurchaseEvents handler) => Debug.Log("AndroidInAppPurchases.PurchaseItem: " + id + " (unpaid)");
	}

	public static class AdNetworkID_Android {
		public const string PACKAGE_NAME = "com.example.game";
	}
}
