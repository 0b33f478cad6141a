/*
 * Decides which popup follows a game over: a rating prompt, the starter pack or an ad.
 * showRateCouter reads counters from a plist string stored in PlayerPrefs and falls back to
 * showSbrOrAds when no rating prompt is due. showSbrOrAds reads its own intervals from the same
 * plist and shows the starter pack or an ad, unless flags in PlayerPrefs suppress them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PlistCS;

public class LogicShowPopupGameoverController : MonoBehaviour {
	public GameObject Rating;
	public GameObject RatingStand;
	public GameObject StarterPack;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Picks the popup after a lost round. Once the "isAlreadyRateGame" key exists, the rating
	/// branch is skipped for good and only the starter pack or ads remain. Counters are copied from
	/// the plist into PlayerPrefs on every call.
	/// </summary>
	public static void showRateCouter (int numberGameover) {
		// The plist is parsed again from the "KEY_CONTENT_PLIST" string on each call; a missing
		// key below throws KeyNotFoundException and a non-numeric counter makes int.Parse throw.
		Dictionary<string, object> settings = (Dictionary<string, object>)Plist.readPlistSource(PlayerPrefs.GetString ("KEY_CONTENT_PLIST"));
		// key
		if (PlayerPrefs.HasKey ("isAlreadyRateGame") == true) {
			Debug.Log ("i'm rated this game");
			showSbrOrAds (numberGameover);
		} else {
			// if not have key
			PlayerPrefs.SetString ("rateCounter1",settings["rateCounter1"].ToString());	
			PlayerPrefs.SetString ("rateCounter2",settings["rateCounter2"].ToString());	
			PlayerPrefs.SetString ("CanRate_",settings["CanRate_"].ToString());	
			PlayerPrefs.SetString ("RateSystem",settings["RateSystem"].ToString());		
			int rates1 = int.Parse(PlayerPrefs.GetString("rateCounter1"));
			int rates2 = int.Parse(PlayerPrefs.GetString("rateCounter2"));
			string canRate = PlayerPrefs.GetString("CanRate_");
			string system = PlayerPrefs.GetString("RateSystem");
			if (canRate == "YES") {
				// With rateCounter1=3 and rateCounter2=5, game overs 3 and 6 prompt a rating and
				// 1, 2, 4 and 5 go to ads. After 6, the second rule prompts at 8, 13, 18 and so
				// on.
				if (numberGameover > 0 && numberGameover <= 2 * rates1) {
					if (numberGameover % rates1 == 0) {
						// A RateSystem value other than "ON" or "OFF" shows nothing and does not
						// fall through to ads either.
						if (system == "ON" ) {
							ShowRate();
						}
						
						if (system == "OFF") {
							showRateStand();
						}
					} else {
						showSbrOrAds(numberGameover);
					}
				} 
				else {
					if ( (numberGameover - rates1) % rates2 == 0) {
						if (system == "ON" ) {
							ShowRate();
						}
						
						if (system == "OFF") {
							showRateStand();
						}
					} else {
						showSbrOrAds(numberGameover);
					}
				}
			} else {
				showSbrOrAds (numberGameover);
			}
		}
	}
	public static void ShowRate () {
	} 
	public static void showRateStand() {
	}

	/// <summary>
	/// Starter pack buyers get neither popup. Otherwise the starter pack wins when both intervals
	/// divide the index. With SPShowEvery=4 and AdsShowEvery=2, game over 4 shows the pack and 2
	/// and 6 show ads.
	/// </summary>
	public static void showSbrOrAds (int indexGameOver) {
		Dictionary<string, object> settings = (Dictionary<string, object>)Plist.readPlistSource(PlayerPrefs.GetString ("KEY_CONTENT_PLIST"));
		if (PlayerPrefs.HasKey ("is_buy_starter_pack") == true) {
			Debug.Log ("i'm BuyStarterpack this game");
		} else {
			PlayerPrefs.SetString ("AdsShowEvery", settings["AdsShowEvery"].ToString());	
			PlayerPrefs.SetString ("SPShowEvery", settings["SPShowEvery"].ToString());	
			if (indexGameOver > 0 && indexGameOver % int.Parse(PlayerPrefs.GetString("SPShowEvery")) == 0) {
				GameManage.instance.PopupStarterPack.SetActive(true);
				Debug.Log("show SP");
			} else if (indexGameOver > 0 && indexGameOver % int.Parse(PlayerPrefs.GetString("AdsShowEvery")) == 0) {
				// Any purchase recorded under "buyAnyThing" suppresses the game over ad but not
				// the starter pack.
				if(PlayerPrefs.HasKey("buyAnyThing") == true){
					return;
				}else{
					AdsC.instance.showAds();	
					Debug.Log ("show ads when game Over");
				}
			}
		}
	}
}
