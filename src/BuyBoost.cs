/*
 * Handles the purchase popup for one boost kind, chosen by the kindBoost string "NotFire",
 * "DoubleCoin" or "FastCook". With fewer than 5 gems it opens the gem shop instead. Otherwise it
 * buys 3 of that boost for 5 gems, then refreshes the matching boost panel through its static
 * instance and updates the top-bar gem text.
 */
using UnityEngine;

public class BuyBoost : MonoBehaviour
{
	[SerializeField]
	private GameObject GemShop;
	public static BuyBoost instance;
	public string kindBoost;

	void OnEnable() {
		instance = this;
		LeanTween.scale(gameObject, Vector3.one, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack);
	}

	public void ClickBuyBoost() {
		SoundManager.instance.SoundButtonClick();
		if(GameConstan.GetGem() < 5) {
			GemShop.SetActive(true);
			// Scale is zeroed before hiding, so the OnEnable tween grows the popup from nothing
			// the next time it opens.
			gameObject.transform.localScale = Vector3.zero;
			gameObject.SetActive(false);
		} else {
			// A purchase happens only when the stored count is 0. With boosts left, or with an
			// unrecognised kindBoost, no gems are spent, but the popup still closes.
			switch (kindBoost)	{
				case "NotFire":
					if(GameConstan.GetNumberNotFire() == 0) {
						GameConstan.AddNumberNotFire(3);
						GameConstan.AddGem(-5);
						NotFireBoost.instance.Refresh();
						TopBarMap.instance.txtGems.text = GameConstan.GetGem().ToString();
					}
					break;
				case "DoubleCoin":
					if(GameConstan.GetNumberDoubleCoin() == 0) {
						GameConstan.AddNumberDoubleCoin(3);
						GameConstan.AddGem(-5);
						BoostDoubleCoin.instance.Refresh();
						TopBarMap.instance.txtGems.text = GameConstan.GetGem().ToString();
					}
					break;
				case "FastCook":
					if(GameConstan.GetNumberFastCook() == 0) {
						GameConstan.AddNumberFastCook(3);
						GameConstan.AddGem(-5);
						BoostFastCook.instance.Refresh();
						TopBarMap.instance.txtGems.text = GameConstan.GetGem().ToString();
					}
					break;
			}
			gameObject.SetActive(false);
		}
	}

	public void ClosedPopup() {
		LeanTween.scale(gameObject,Vector3.zero,0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
			gameObject.SetActive(false);
		});
		SoundManager.instance.SoundButtonClosed();
	}
}
