// Stand-in for the ad service's AdmobAds_Custom: it logs what was asked and shows no ad.
using UnityEngine;

public class AdmobAds_Custom : MonoBehaviour {
	public static AdmobAds_Custom instance;

	void Awake () {
		instance = this;
	}

	public void RequestInterstitial (bool show) {
		Debug.Log ("ad stand-in: interstitial requested (show " + show + "); no ad is loaded");
	}

	public void ShowInterstitial () {
		Debug.Log ("ad stand-in: interstitial asked for; no ad is shown");
	}
}
