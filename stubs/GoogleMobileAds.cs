// Stand-in for the ads plug-in: prints that an ad shows, and shows none once RemoveAdsStatus is 1.
using UnityEngine;

public class GoogleMobileAdsImplement : MonoBehaviour {
	public static GoogleMobileAdsImplement Instace;

	void Awake() {
		Instace = this;
	}

	public void ShowUnityAds() {
		Show("video ad");
	}

	public void ShowInterstitial() {
		Show("interstitial");
	}

	void Show(string ad) {
		if (PlayerPrefs.GetInt("RemoveAdsStatus", 0) != 1) print("Ad shows: " + ad);
	}
}
