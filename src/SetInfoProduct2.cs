/*
 * Upgrade reads the level and does nothing at 3. Only when the coin and gem balances both reach
 * the prices does it save level plus one, spend both currencies and refresh the top bar. The
 * active DragProductUpgrade2 whose idProduct equals idProductItem is then refreshed and given a
 * bounce followed by the star effect. When funds fall short the coin or gem shop opens, unless the
 * upgrade tutorial is running, in which case the panel just closes. Close scales the panel to zero
 * and moves it to x -1024, and OnEnable slides it back in from there at full scale.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Restaurant 3 upgrade popup, the twin of SetInfoProduct over the keys DragProductUpgrade2,
/// SetData.InitValue and LevelScreen read (restaurant 2's names ending in 2; the drink machine shares
/// "CokeUp"): checks the price in coins and gems, raises the saved level up to 3 (the pans and the
/// nacho machine also save their new cooking time, under restaurant 2's keys) and animates the
/// matching upgrade item. DragProductUpgrade2 fills the fields when an item is tapped.
/// </summary>
public class SetInfoProduct2 : MonoBehaviour {

	/// <summary>
	/// Decides which GameSetting field and saved key Level and Save touch.
	/// </summary>
	public Product_Type2 _typeName;
	/// <summary>
	/// New cooking time, saved only for the pans and the nacho machine.
	/// </summary>
	public int setNew;
	public int _price;
	public int _priceGem;
	public Text nameItem;
	/// <summary>
	/// Compared with DragProductUpgrade2.idProduct to choose the item that animates.
	/// </summary>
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
		// The pan and dish levels come from the same GameSetting fields SetInfoProduct1 uses; only
		// their saved keys differ.
		case Product_Type2.Pan_Burrito: return GameSetting.Round_Pan_Num;
		case Product_Type2.Pan_Taco: return GameSetting.Square_Pan_Num;
		case Product_Type2.Dish_Burrito: return GameSetting.Dish_Bugger_Num;
		case Product_Type2.Dish_Taco: return GameSetting.Dish_Hotdog_Num;
		case Product_Type2.Burrito: return GameSetting.BurritoUp2;
		case Product_Type2.Taco: return GameSetting.TacoUp2;
		case Product_Type2.Meat: return GameSetting.Meat2Up2;
		case Product_Type2.Cheese: return GameSetting.Cheese2Up2;
		case Product_Type2.Guacaole: return GameSetting.GuacaoleUp2;
		case Product_Type2.Chilli: return GameSetting.ChilliUp2;
		case Product_Type2.Coke: return GameSetting.CokeUp;
		case Product_Type2.Soda: return GameSetting.Soda2Up2;
		case Product_Type2.Yorgurt: return GameSetting.YorgurtUp2;
		case Product_Type2.Salad: return GameSetting.SaladUp2;
		case Product_Type2.MachineNacho: return GameSetting.MachineNachoUp2;
		// Reached by Nacho and by any value without its own case.
		default: return GameSetting.NachoUp2;
		}
	}

	/// <summary>
	/// Stores the new level in GameSetting and under the item's key; setNew is the new cooking time.
	/// </summary>
	void Save (int level) {
		// Each case sets the live GameSetting value and its PlayerPrefs key in one step, so
		// neither lags the other.
		switch (_typeName) {
		case Product_Type2.Pan_Burrito:
			GameSetting.Round_Pan_Num = level;
			PlayerPrefs.SetInt ("Pan1Up2", level);
			GameSetting.TimeBurrito = setNew;
			PlayerPrefs.SetInt ("TimeBurrito", setNew);
			break;
		case Product_Type2.Pan_Taco:
			GameSetting.Square_Pan_Num = level;
			PlayerPrefs.SetInt ("Pan2Up2", level);
			GameSetting.TimeTaco = setNew;
			PlayerPrefs.SetInt ("TimeTaco", setNew);
			break;
		case Product_Type2.Dish_Burrito: GameSetting.Dish_Bugger_Num = level; PlayerPrefs.SetInt ("Disk1Up2", level); break;
		case Product_Type2.Dish_Taco: GameSetting.Dish_Hotdog_Num = level; PlayerPrefs.SetInt ("Disk2Up2", level); break;
		case Product_Type2.Burrito: GameSetting.BurritoUp2 = level; PlayerPrefs.SetInt ("BurritoUp2", level); break;
		case Product_Type2.Taco: GameSetting.TacoUp2 = level; PlayerPrefs.SetInt ("TacoUp2", level); break;
		case Product_Type2.Meat: GameSetting.Meat2Up2 = level; PlayerPrefs.SetInt ("Meat2Up2", level); break;
		case Product_Type2.Cheese: GameSetting.Cheese2Up2 = level; PlayerPrefs.SetInt ("Cheese2Up2", level); break;
		case Product_Type2.Guacaole: GameSetting.GuacaoleUp2 = level; PlayerPrefs.SetInt ("GuacaoleUp2", level); break;
		case Product_Type2.Chilli: GameSetting.ChilliUp2 = level; PlayerPrefs.SetInt ("ChilliUp2", level); break;
		case Product_Type2.Coke: GameSetting.CokeUp = level; PlayerPrefs.SetInt ("CokeUp", level); break;
		case Product_Type2.Soda: GameSetting.Soda2Up2 = level; PlayerPrefs.SetInt ("Soda2Up2", level); break;
		case Product_Type2.Yorgurt: GameSetting.YorgurtUp2 = level; PlayerPrefs.SetInt ("YorgurtUp2", level); break;
		case Product_Type2.Salad: GameSetting.SaladUp2 = level; PlayerPrefs.SetInt ("SaladUp2", level); break;
		case Product_Type2.MachineNacho:
			GameSetting.MachineNachoUp2 = level;
			PlayerPrefs.SetInt ("MachineNachoUp2", level);
			GameSetting.TimeMachineNacho = setNew;
			PlayerPrefs.SetInt ("TimeMachineNacho", setNew);
			break;
		case Product_Type2.Nacho: GameSetting.NachoUp2 = level; PlayerPrefs.SetInt ("NachoUp2", level); break;
		}
	}

	public void Upgrade () {
		SoundManager.instance.SoundButtonClick ();
		int level = Level ();
		// 3 is the top level: nothing happens there.
		if (level == 3) {
			return;
		}
		// Example: 1000 coins against a price of 400 and 0 gems against a gem price of 0. Both
		// checks pass, the level rises and 400 coins are spent.
		if (GameConstan.GetCoin () >= _price && GameConstan.GetGem () >= _priceGem) {
			// level now holds the raised value, so the callback below plays the growing sound only
			// when this upgrade reached 3.
			Save (++level);
			GameConstan.RemoveCoins (_price);
			// The gem price is spent by adding its negative.
			GameConstan.AddGem (-_priceGem);
			TopBarMap.instance.updateCoinGem ();

			// Only items on active objects are returned, and break ends the search at the first
			// matching id.
			DragProductUpgrade2[] arrProduct = FindObjectsOfType<DragProductUpgrade2> ();
			for (int i = 0; i < arrProduct.Length; i++) {
				if (arrProduct [i].idProduct == idProductItem) {
					arrProduct [i].updateState ();
					GameObject upgradeItem = arrProduct [i].gameObject;
					// Both scale tweens ignore Time.timeScale because of setUseEstimatedTime.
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
			// Closing begins at once, so it overlaps the item's bounce.
			Close (0.3f);
		} else if (!TutorialUpgrade.isTutorial) {
			// The coin check comes first, so a player short on both sees the coin shop.
			if (GameConstan.GetCoin () < _price) buyCoin.SetActive (true); else buyGem.SetActive (true);
		} else {
			// In the tutorial, missing funds close the panel in 0.15 s with no shop.
			Close (0.15f);
		}
	}

	public void Closed () {
		Close (0.18f);
		SoundManager.instance.SoundButtonClosed ();
	}

	/// <summary>
	/// bgBlack is hidden at once, before the 0.3, 0.18 or 0.15 s shrink finishes.
	/// </summary>
	void Close (float time) {
		bgBlack.SetActive (false);
		LeanTween.scale (gameObject, Vector3.zero, time).setUseEstimatedTime (true).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
			transform.localPosition = new Vector3 (-1024f, 0, 0);
			gameObject.SetActive (false);
		});
	}
}
