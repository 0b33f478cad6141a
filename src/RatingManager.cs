/*
 * Drives the rating popup: OnEnable picks the text and the reward, and closeRate and SendRate
 * shrink the popup away. The static showRateStand flag selects the variant without a reward.
 * SendRate grants the gems and coins, opens the store page and sets "isAlreadyRateGame", which
 * makes the game over logic skip rating from then on. Both close paths call GameWin again while
 * the win panel is active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PlistCS;

public class RatingManager : MonoBehaviour {
	public static bool showRateStand;
	public Text TextRate;
	public int numberAddCoin;
	public int NumberAddGem;
	// Use this for initialization
	void OnEnable () {
		// The stand variant zeroes both rewards, so SendRate then grants nothing.
		if (showRateStand == true) {
			TextRate.text = PlayerPrefs.GetString ("rateTextStand");
			NumberAddGem = 0;
			numberAddCoin = 0;
		} else {
			TextRate.text = PlayerPrefs.GetString ("rateText");	
			// The rewards come from the plist each time the popup is enabled; a missing key or
			// non-numeric value throws.
			Dictionary<string, object> settings = (Dictionary<string, object>)Plist.readPlistSource (PlayerPrefs.GetString ("KEY_CONTENT_PLIST"));
			NumberAddGem = int.Parse(settings["numberGemReward"].ToString());
			numberAddCoin = int.Parse(settings["numberCoinReward"].ToString());	
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void closeRate () {
		// setUseEstimatedTime lets the close tween run while the game is paused with timeScale 0.
		LeanTween.scale (gameObject, Vector3.zero, 0.2f).setUseEstimatedTime (true).setEase(LeanTweenType.easeInBack).setOnComplete(()=> {
			gameObject.SetActive(false);
		});
		if (GameManage.instance && GameManage.instance._gameWin.activeInHierarchy)
		{
			GameManage.instance.GameWin();
		}
	}
	public void SendRate () {
		// Rewards are granted as soon as the button is pressed, whether or not the player leaves a
		// rating.
		GameConstan.AddGem(NumberAddGem);
		GameConstan.AddCoin(numberAddCoin);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.norrifen.kitchenfever");
		PlayerPrefs.SetInt ("isAlreadyRateGame", 1);
		LeanTween.scale (gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(()=>{
			gameObject.SetActive(false);
		});
		SoundManager.instance.SoundButtonClosed();
		if (GameManage.instance && GameManage.instance._gameWin.activeInHierarchy)
		{
			GameManage.instance.GameWin();
		}
	}
}
