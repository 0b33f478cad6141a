using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map top bar: the saved coins, gems and hearts, and the video that earns a gem.
/// </summary>
public class TopBarMap : MonoBehaviour {

	public static TopBarMap instance;

	public Text txtCoins;
	public Text txtGems;
	public Text txtHeart;
	// The gem reward popup (reward1Gem) that the gem video opens.
	public GameObject rewardGem;

	void OnEnable () {
		instance = this;
		updateCoinGem ();
		updateHeart ();
	}

	// A claimed mission (MissionInfo) or the gem video's reward (reward1Gem) raised the saved coins
	// or gems.
	void Update () {
		if (GameManage._isClaim || GameConstan.ClosePopupEarn1GemVideo) {
			GameManage._isClaim = GameConstan.ClosePopupEarn1GemVideo = false;
			updateCoinGem ();
		}
	}

	public void updateCoinGem () {
		txtCoins.text = GameConstan.GetCoin ().ToString ();
		txtGems.text = GameConstan.GetGem ().ToString ();
	}

	public void updateHeart () {
		txtHeart.text = GameConstan.GetHeart ().ToString ();
	}

	/// <summary>The gem video button: the gem reward's Close gives the gem once the ad has finished.</summary>
	public void WatchVideoGem () {
		GameConstan.isGemReward = GameConstan.Earn1GemVideo = true;
		StartCoroutine (BuyHeart.ShowAfterAd (rewardGem));
	}
}
