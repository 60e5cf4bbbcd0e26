/*
 * Starts the mobile ad plugin, subscribes to its interstitial events and requests the first
 * interstitial. AdMobCarregado tracks whether an ad is ready, and ShowAdMob shows one only then.
 */
using UnityEngine;


public class Video : MonoBehaviour {

    public static bool AdMobCarregado;

	void Start () {

        GoogleMobileAd.Init();

        GoogleMobileAd.OnInterstitialLoaded += HandleOnInterstitialLoaded;
        GoogleMobileAd.OnInterstitialClosed += OnInterstisialsClosed;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialFailedLoading += OnInterstitialFailedLoad;

        // Load Interstitial Ad
        GoogleMobileAd.LoadInterstitialAd();
    }

	private void HandleOnInterstitialLoaded(){
		AdMobCarregado = true;
	}

    private void OnInterstisialsOpen()
    {

    }

    /// <summary>
    /// After an ad closes, NDeaths is saved as 1 and the next ad is requested right away.
    /// </summary>
    private void OnInterstisialsClosed()
    {
        AdMobCarregado = false;

        PlayerPrefs.SetInt("NDeaths", 1);

         GoogleMobileAd.LoadInterstitialAd();
    }

    /// <summary>
    /// A failed load is retried at once.
    /// </summary>
    private void OnInterstitialFailedLoad()
    {
        AdMobCarregado = false;
        GoogleMobileAd.LoadInterstitialAd();
    }

    public static void ShowAdMob(){
        if(AdMobCarregado){
            GoogleMobileAd.ShowInterstitialAd();
           
        }
    }
}
