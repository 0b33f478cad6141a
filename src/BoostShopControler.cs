/*
 * Animates the boost shop panel in and out with LeanTween. When the PlayerPrefs value
 * "is_buy_life" is 1, it shows 5 hearts and hides the buy button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostShopControler : MonoBehaviour
{
	public GameObject btnBuy;
	public Text numberHeart;

	void OnEnable() {
		SoundManager.instance.SoundButtonClick();
		// Estimated time keeps the tween running even while the game's time scale is zero.
		LeanTween.scale(gameObject,Vector3.one,0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack);
		if(PlayerPrefs.GetInt("is_buy_life") == 1) {
			numberHeart.text = "5";
			btnBuy.SetActive(false);
		}
	}

	public void closeBoostShop() {
		SoundManager.instance.SoundButtonClosed();
		// The panel is deactivated only after the 0.2 s shrink completes.
		LeanTween.scale(gameObject,Vector3.zero,0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
			gameObject.SetActive(false);
		});
	}
}
