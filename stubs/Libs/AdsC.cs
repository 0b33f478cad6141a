// Stand-in for the AdsC ads service: no ads network here; showAds prints and counts the ad and reports it watched to the end; not the real service.
using UnityEngine;

public class AdsC {
	static AdsC _instance;

	// True once an ad has been shown and watched to its end.
	public static bool finishedAd;
	// How many ads have been shown, for a run to read.
	public static int shownCount;

	public static AdsC instance {
		get {
			if (_instance == null)
				_instance = new AdsC();
			return _instance;
		}
	}

	public void showAds () {
		shownCount++;
		finishedAd = true;
		Debug.Log("AdsC: ad shown (" + shownCount + ")");
	}
}
