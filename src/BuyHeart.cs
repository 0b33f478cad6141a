using UnityEngine;
using System.Collections;

/// <summary>
/// Heart popup on the map, opened by a tap on a level with no hearts left: its video button shows an
/// ad and then the heart reward, and once a heart is earned it opens the level the player wanted.
/// </summary>
public class BuyHeart : MonoBehaviour {

	public static BuyHeart intance;

	// The heart reward popup (reward1Gem) that the video opens.
	public GameObject rewardHeart;

	void Awake () {
		intance = this;
	}

	public void showLevel (int level) {
		gameObject.SetActive (false);
		// Button i is level i + 1, as LoadData lays them out.
		LoadData.instance.Drag_Level [level - 1].AutoClickLevel ();
	}

	public void WatchVideo () {
		StartCoroutine (ShowAfterAd (rewardHeart));
	}

	/// <summary>
	/// Shows an ad and, once it has finished, the reward popup (which shrank away when last closed).
	/// </summary>
	public static IEnumerator ShowAfterAd (GameObject reward) {
		AdsC.finishedAd = false;
		AdsC.instance.showAds ();
		while (!AdsC.finishedAd)
			yield return null;
		reward.transform.localScale = Vector3.one;
		reward.SetActive (true);
	}
}
