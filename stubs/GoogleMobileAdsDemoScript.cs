// STAND-IN for the ad service: it shows no ad and reaches no network, it only logs what would be shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public static GoogleMobileAdsDemoScript instance;

	void Awake () {
		instance = this;
	}

	public void ShowBanner () {
		Debug.Log("ad: banner shown");
	}

	public void HideBanner () {
		Debug.Log("ad: banner hidden");
	}

	public void ShowInterstitial () {
		Debug.Log("ad: interstitial shown");
	}
}
