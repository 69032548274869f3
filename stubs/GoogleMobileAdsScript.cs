// A stand-in for the ad service: no ad is requested or shown. It records the banner's visibility,
// whether an interstitial is loaded and how many were shown, and logs each call.
using UnityEngine;

public class GoogleMobileAdsScript {

	public static GoogleMobileAdsScript Instance = new GoogleMobileAdsScript();

	public bool bannerVisible;
	public bool interstitialLoaded;
	public int interstitialsShown;

	public void ShowBanner1(bool show){
		Debug.Log ("Ad: banner " + (show ? "shown" : "hidden"));
		bannerVisible = show;
	}

	public void preLoadInterstitial(){
		Debug.Log ("Ad: interstitial loaded");
		interstitialLoaded = true;
	}

	/// <summary>Showing an interstitial uses up the loaded one; with none loaded nothing is shown.</summary>
	public void ShowInterstitialAd1(){
		Debug.Log ("Ad: interstitial " + (interstitialLoaded ? "shown" : "not loaded"));
		if (interstitialLoaded) {
			interstitialLoaded = false;
			interstitialsShown++;
		}
	}
}
