using UnityEngine;

/// <summary>
/// The lose popup of a restaurant: costs a heart, counts the loss, lets GameManage pick the rating
/// popup, starter pack or ad for the games played, and its button, as the win button does, shows a
/// pending popup on its own tap before it leads back to the map.
/// </summary>
public class GameLost : MonoBehaviour {

	// Set when the level is lost by a mistake (burnt or binned food, an unserved customer) rather
	// than by missing the goal.
	public static bool errorPlay;

	void OnEnable () {
		GameConstan.AddHeart (-1);
		PlayerPrefs.SetInt ("indextGameLost", PlayerPrefs.GetInt ("indextGameLost") + 1);
		GameManage.instance.showRateCouter (PlayerPrefs.GetInt ("indextGameLost") + PlayerPrefs.GetInt ("IndextGameWin"));
	}

	public void BackToMap () {
		if (GameManage.instance.ShowPendingPopup ())
			return;
		SoundManager.instance.SoundButtonClick ();
		GameManage.instance.loadingDay (transform.root, 3, 2);
		GameManage.instance.ShowAdsLoading ();
	}
}
