/*
 * Upgrade reads the current level and stops at 3. Only when both coins and gems cover the prices
 * does it save the next level, debit both currencies and refresh the top bar. It then finds the
 * active upgrade item whose idProduct matches idProductItem, refreshes it, and bounces it before
 * spawning the star effect. Short funds open the coin or gem shop popup, except during the upgrade
 * tutorial, where the panel just closes. Close shrinks the panel and parks it at x -1024, and
 * OnEnable restores the scale and slides it back to x 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Restaurant 2 upgrade popup, the twin of SetInfoProduct over the keys DragProductUpgrade1,
/// SetData.InitValue and LevelScreen read: checks the price in coins and gems, raises the saved
/// level up to 3 (the pans and the nacho machine also save their new cooking time), and animates the
/// matching upgrade item. DragProductUpgrade1 fills the fields when an item is tapped.
/// </summary>
public class SetInfoProduct1 : MonoBehaviour {

	/// <summary>
	/// Picks the GameSetting field and PlayerPrefs key that Level and Save use.
	/// </summary>
	public Product_Type1 _typeName;
	/// <summary>
	/// Read only for the two pans and the nacho machine; other items ignore it.
	/// </summary>
	public int setNew;
	public int _price;
	/// <summary>
	/// Both prices must be covered at once; a zero price never blocks.
	/// </summary>
	public int _priceGem;
	public Text nameItem;
	public int idProductItem;

	[SerializeField]
	private GameObject buyCoin;
	[SerializeField]
	private GameObject buyGem;
	[SerializeField]
	private GameObject bgBlack;

	void OnEnable () {
		bgBlack.SetActive (true);
		transform.localScale = Vector3.one;
		LeanTween.moveLocalX (gameObject, 0, 0.1f).setEase (LeanTweenType.easeInOutSine);
	}

	/// <summary>
	/// The saved level of the item this popup shows.
	/// </summary>
	int Level () {
		switch (_typeName) {
		case Product_Type1.Pan_Burrito: return GameSetting.Round_Pan_Num;
		case Product_Type1.Pan_Taco: return GameSetting.Square_Pan_Num;
		case Product_Type1.Dish_Burrito: return GameSetting.Dish_Bugger_Num;
		case Product_Type1.Dish_Taco: return GameSetting.Dish_Hotdog_Num;
		case Product_Type1.Burrito: return GameSetting.BurritoUp;
		case Product_Type1.Taco: return GameSetting.TacoUp;
		case Product_Type1.Meat: return GameSetting.Meat2Up;
		case Product_Type1.Cheese: return GameSetting.Cheese2Up;
		case Product_Type1.Guacaole: return GameSetting.GuacaoleUp;
		case Product_Type1.Chilli: return GameSetting.ChilliUp;
		case Product_Type1.Coke: return GameSetting.CokeUp;
		case Product_Type1.Soda: return GameSetting.Soda2Up;
		case Product_Type1.Yorgurt: return GameSetting.YorgurtUp;
		case Product_Type1.Salad: return GameSetting.SaladUp;
		case Product_Type1.MachineNacho: return GameSetting.MachineNachoUp;
		// Nacho and any value not listed above fall through here.
		default: return GameSetting.NachoUp;
		}
	}

	/// <summary>
	/// Stores the new level in GameSetting and under the item's key; setNew is the new cooking time.
	/// </summary>
	void Save (int level) {
		// Field and key are written together, so the live value and the saved one stay in step.
		switch (_typeName) {
		case Product_Type1.Pan_Burrito:
			GameSetting.Round_Pan_Num = level;
			PlayerPrefs.SetInt ("Pan1Up", level);
			GameSetting.TimeBurrito = setNew;
			PlayerPrefs.SetInt ("TimeBurrito", setNew);
			break;
		case Product_Type1.Pan_Taco:
			GameSetting.Square_Pan_Num = level;
			PlayerPrefs.SetInt ("Pan2Up", level);
			GameSetting.TimeTaco = setNew;
			PlayerPrefs.SetInt ("TimeTaco", setNew);
			break;
		case Product_Type1.Dish_Burrito: GameSetting.Dish_Bugger_Num = level; PlayerPrefs.SetInt ("Disk1Up", level); break;
		case Product_Type1.Dish_Taco: GameSetting.Dish_Hotdog_Num = level; PlayerPrefs.SetInt ("Disk2Up", level); break;
		case Product_Type1.Burrito: GameSetting.BurritoUp = level; PlayerPrefs.SetInt ("BurritoUp", level); break;
		case Product_Type1.Taco: GameSetting.TacoUp = level; PlayerPrefs.SetInt ("TacoUp", level); break;
		case Product_Type1.Meat: GameSetting.Meat2Up = level; PlayerPrefs.SetInt ("Meat2Up", level); break;
		case Product_Type1.Cheese: GameSetting.Cheese2Up = level; PlayerPrefs.SetInt ("Cheese2Up", level); break;
		case Product_Type1.Guacaole: GameSetting.GuacaoleUp = level; PlayerPrefs.SetInt ("GuacaoleUp", level); break;
		case Product_Type1.Chilli: GameSetting.ChilliUp = level; PlayerPrefs.SetInt ("ChilliUp", level); break;
		case Product_Type1.Coke: GameSetting.CokeUp = level; PlayerPrefs.SetInt ("CokeUp", level); break;
		case Product_Type1.Soda: GameSetting.Soda2Up = level; PlayerPrefs.SetInt ("Soda2Up", level); break;
		case Product_Type1.Yorgurt: GameSetting.YorgurtUp = level; PlayerPrefs.SetInt ("YorgurtUp", level); break;
		case Product_Type1.Salad: GameSetting.SaladUp = level; PlayerPrefs.SetInt ("SaladUp", level); break;
		case Product_Type1.MachineNacho:
			GameSetting.MachineNachoUp = level;
			PlayerPrefs.SetInt ("MachineNachoUp", level);
			GameSetting.TimeMachineNacho = setNew;
			PlayerPrefs.SetInt ("TimeMachineNacho", setNew);
			break;
		case Product_Type1.Nacho: GameSetting.NachoUp = level; PlayerPrefs.SetInt ("NachoUp", level); break;
		}
	}

	public void Upgrade () {
		SoundManager.instance.SoundButtonClick ();
		int level = Level ();
		// 3 is the top level: nothing happens there.
		if (level == 3) {
			return;
		}
		// Example: 500 coins against a price of 300 and 2 gems against a gem price of 5. The gem
		// check fails, nothing is saved or spent, and the else branches run.
		if (GameConstan.GetCoin () >= _price && GameConstan.GetGem () >= _priceGem) {
			// The pre-increment leaves level at the new value, which the sound check in the tween
			// callback reads: 2 becomes 3 and plays the growing sound.
			Save (++level);
			GameConstan.RemoveCoins (_price);
			// Gems are taken off by adding the negative price.
			GameConstan.AddGem (-_priceGem);
			TopBarMap.instance.updateCoinGem ();

			// Only items on active objects are found, and the loop stops at the first id match, so
			// one item animates.
			DragProductUpgrade1[] arrProduct = FindObjectsOfType<DragProductUpgrade1> ();
			for (int i = 0; i < arrProduct.Length; i++) {
				if (arrProduct [i].idProduct == idProductItem) {
					arrProduct [i].updateState ();
					GameObject upgradeItem = arrProduct [i].gameObject;
					// setUseEstimatedTime makes both tweens ignore Time.timeScale.
					LeanTween.scale (upgradeItem, new Vector3 (1.2f, 1.2f, 1.0f), 0.3f).setUseEstimatedTime (true).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
						LeanTween.scale (upgradeItem, Vector3.one, 0.3f).setUseEstimatedTime (true).setOnComplete (() => {
							GameObject starUpgrade = Instantiate (Resources.Load ("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
							starUpgrade.transform.SetParent (upgradeItem.transform);
							starUpgrade.transform.localScale = Vector3.one;
							starUpgrade.transform.localPosition = Vector3.zero;
							starUpgrade.SetActive (true);
							AudioSource audioSource = starUpgrade.GetComponent<AudioSource> ();
							audioSource.volume = SettingSoundMusic.volumSound;
							if (level == 3) {
								audioSource.clip = Resources.Load<AudioClip> ("Music/upgrade_sound_growing");
								audioSource.Play ();
							}
						});
					});
					break;
				}
			}
			// The panel starts closing right away, alongside the item's bounce rather than after
			// it.
			Close (0.3f);
		} else if (!TutorialUpgrade.isTutorial) {
			// Coins are checked first, so when both are short the coin popup is shown.
			if (GameConstan.GetCoin () < _price) buyCoin.SetActive (true); else buyGem.SetActive (true);
		} else {
			// During the tutorial a short balance just closes the panel, faster than Closed does.
			Close (0.15f);
		}
	}

	public void Closed () {
		Close (0.18f);
		SoundManager.instance.SoundButtonClosed ();
	}

	void Close (float time) {
		bgBlack.SetActive (false);
		LeanTween.scale (gameObject, Vector3.zero, time).setUseEstimatedTime (true).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
			// This parking spot is where OnEnable's slide starts from.
			transform.localPosition = new Vector3 (-1024f, 0, 0);
			gameObject.SetActive (false);
		});
	}
}
