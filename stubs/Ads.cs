// Stand-ins for the ad network's and the analytics plug-ins, not the services: an ad is always
// loaded, and a shown ad is closed at once, as by a player; tracking only says that it started.
using System;
using UnityEngine;

public static class GoogleMobileAd {

	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialClosed;
	public static event Action OnInterstitialOpened;
#pragma warning disable 67
	public static event Action OnInterstitialFailedLoading;
#pragma warning restore 67

	public static void Init() {
	}

	public static void LoadInterstitialAd() {
		OnInterstitialLoaded?.Invoke();
	}

	public static void ShowInterstitialAd() {
		Engine.Write("ad shows");
		OnInterstitialOpened?.Invoke();
		OnInterstitialClosed?.Invoke();
	}
}

public static class GoogleAnalytics {

	public static void StartTracking() {
		Engine.Write("tracking started");
	}
}
