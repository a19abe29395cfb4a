// Stand-in for the Google Mobile Ad plugin (GoogleMobileAd, GoogleMobileAdBanner, GADBannerSize): ads are printed, not shown.
using UnityEngine;

public enum GADBannerSize { BANNER, SMART_BANNER }

public static class GoogleMobileAd {
	public static bool IsInterstitialReady { get; internal set; }

	public static void Init() { Host.Print("GoogleMobileAd: init"); }

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		Host.Print("GoogleMobileAd: banner " + size + " at " + anchor + " loaded");
		return new GoogleMobileAdBanner();
	}

	/// <summary>
	/// IsInterstitialReady turns true at once here; the plugin sets it only after the ad network
	/// delivers an ad.
	/// </summary>
	public static void LoadInterstitialAd() {
		Host.Print("GoogleMobileAd: interstitial loaded");
		IsInterstitialReady = true;
	}

	public static void ShowInterstitialAd() {
		Host.Print("GoogleMobileAd: interstitial shown");
		IsInterstitialReady = false;
	}
}

public class GoogleMobileAdBanner {
	public bool IsLoaded = true;
	public bool IsOnScreen;

	public void Show() {
		Host.Print("GoogleMobileAd: banner shown");
		IsOnScreen = true;
	}

	public void Hide() {
		Host.Print("GoogleMobileAd: banner hidden");
		IsOnScreen = false;
	}
}
