using UnityEngine;

/// <summary>
/// Closes reward popups and grants a gem or a heart. ClosedPopup adds one gem when isGemReward is
/// set and updates the video reward flags only after a finished ad. ClosedPopupRewardHeart adds a
/// heart through addHeart, which refuses at MaxHeart and at three hearts unless "BoostShopHeart"
/// exists. Both then shrink and hide the popup.
/// </summary>
public class reward1Gem : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ClosedPopup () {
		// The gem is granted whenever isGemReward is true; finishedAd only decides whether the
		// video reward flags are updated.
		if (GameConstan.isGemReward == true) {
			if (GameConstan.Earn1GemVideo == true) {
				if(AdsC.finishedAd == true){
					GameConstan.ClosePopupEarn1GemVideo = true;
					GameConstan.Earn1GemVideo = false;
				}
			}
			SoundManager.instance.Sound_CollectGem ();
			GameConstan.AddGem (1);
		}
		LeanTween.scale (gameObject, Vector3.zero, 0.2f).setUseEstimatedTime (true).setEase(LeanTweenType.easeInBack).setOnComplete(()=> {
			gameObject.SetActive(false);
		});
	}
	public void ClosedPopupRewardHeart () {
		SoundManager.instance.SoundButtonClosed ();
		addHeart (1);
		// After a heart is granted from the no-heart flow, the level that was blocked is shown and
		// the flag is cleared.
		if (GameConstan.whenNoheart == true) {
			BuyHeart.intance.showLevel (GameConstan.LevelUnlockWhenNoHeart);
			GameConstan.whenNoheart = false;
		}
		LeanTween.scale (gameObject, Vector3.zero, 0.2f).setUseEstimatedTime (true).setEase(LeanTweenType.easeInBack).setOnComplete(()=> {
			gameObject.SetActive(false);
		});
	}
	public void addHeart(int number){
		SoundManager.instance.SoundButtonClick ();
		// The click sound has already played, so a refused heart still makes a sound. With
		// MaxHeart hearts nothing is added.
		if(GameConstan.GetHeart() == GameConstan.MaxHeart){
			return;
		}
		// Without the "BoostShopHeart" key, hearts stop at 3 even when MaxHeart is higher.
		if(GameConstan.GetHeart() == 3){
			if (PlayerPrefs.HasKey ("BoostShopHeart") == false) {
				return;
			}
		}
		GameConstan.AddHeart (number);
		TopBarMap.instance.updateHeart ();
		TopBarMap.instance.txtGems.text = GameConstan.GetGem ().ToString ();
	}
}
