/*
 * Runs a popup that upgrades one shop item, chosen by _typeName, by one level when the player has
 * both the coin and the gem price. A successful buy raises the level in GameSetting and saves it
 * under the key SetData.InitValue reads. It then spends both currencies, refreshes the top bar,
 * plays a scale-and-star effect on the matching DragProductUpgrade and closes the popup. A failed
 * buy opens the coin or gem purchase panel, or just closes the popup during the upgrade tutorial.
 * Closing parks the popup at x -1024 with zero scale and deactivates it, and OnEnable reverses
 * both.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetInfoProduct : MonoBehaviour {

	// Use this for initialization
	public Product_Type _typeName;
	/// <summary>
	/// Cooking time saved for the matching food when a round or square pan is upgraded.
	/// </summary>
	public int setNew;
	/// <summary>
	/// Both prices are checked together; neither is spent unless both are covered.
	/// </summary>
	public int _price;
	public int _priceGem;	
	bool buySuccessful;
	public Text nameItem;
    /// <summary>
    /// Matched against DragProductUpgrade.idProduct to pick the shelf item to refresh and animate.
    /// </summary>
    public int idProductItem;

	[SerializeField]
	private GameObject buyCoin;
	[SerializeField]
	private GameObject buyGem;
	[SerializeField]
	private GameObject bgBlack;

    /// <summary>
    /// Restores the state the close animation leaves behind: backdrop on, scale back to one, and a
    /// 0.1-second slide from the parked x back to 0.
    /// </summary>
    void OnEnable()
	{
		bgBlack.SetActive(true);
		buySuccessful=false;
		transform.localScale = Vector3.one;
		LeanTween.moveLocalX (gameObject, 0, 0.1f).setEase (LeanTweenType.easeInOutSine);
	}

	/// <summary>
	/// Each case has the same shape. At level 3 it returns at once, with no purchase panel and the
	/// popup still open; otherwise it buys when both currencies suffice. Example: Round_Pan at
	/// level 1 with enough coins and gems becomes 2, saves "Pan1" = 2, stores setNew as TimeMeat,
	/// and newLevel becomes 2.
	/// </summary>
	public void Upgrade () {
        SoundManager.instance.SoundButtonClick();
        // Stays 0 unless a purchase happens; the star callback reads it after the tweens finish.
        int newLevel = 0;
		switch (_typeName) {
		case Product_Type.Round_Pan:
			if (GameSetting.Round_Pan_Num == 3 ) {
				return;
			}
			// GameConstan supplies the current balances here; RemoveCoins, and AddGem with the
			// negated gem price, do the spending.
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.Round_Pan_Num = ++GameSetting.Round_Pan_Num;
				PlayerPrefs.SetInt ("Pan1", GameSetting.Round_Pan_Num);
				// Only the two pan cases also change a cooking time, both in memory and in
				// preferences.
				PlayerPrefs.SetInt ("TimeMeat",setNew);
				GameSetting.TimeMeat = setNew;
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.Round_Pan_Num;
            }
			break;
		case Product_Type.Square_Pan:
			if (GameSetting.Square_Pan_Num == 3 ) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price  && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.Square_Pan_Num = ++GameSetting.Square_Pan_Num;
				PlayerPrefs.SetInt ("Pan2", GameSetting.Square_Pan_Num);
				PlayerPrefs.SetInt ("TimeSausage",setNew);
				GameSetting.TimeSausage = setNew;
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.Square_Pan_Num;
            }
			break;
		case Product_Type.Dish_Bugger:
			if (GameSetting.Dish_Bugger_Num == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.Dish_Bugger_Num = ++GameSetting.Dish_Bugger_Num;
				PlayerPrefs.SetInt ("Disk1", GameSetting.Dish_Bugger_Num);
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.Dish_Bugger_Num;
            }
			break;
		case Product_Type.Dish_Hotdog:
			if (GameSetting.Dish_Hotdog_Num == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price  && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.Dish_Hotdog_Num =++GameSetting.Dish_Hotdog_Num;
				PlayerPrefs.SetInt ("Disk2", GameSetting.Dish_Hotdog_Num);
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.Dish_Hotdog_Num;
            }
			break;
		case Product_Type.Burger:
			if (GameSetting.BurgerUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.BurgerUp = ++GameSetting.BurgerUp;
				PlayerPrefs.SetInt ("BurgerUp", GameSetting.BurgerUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.BurgerUp;
            }
			break;
        case Product_Type.Hotdog:
			if (GameSetting.HotdogUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price  && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.HotdogUp = ++GameSetting.HotdogUp;
				PlayerPrefs.SetInt ("HotdogUp", GameSetting.HotdogUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.HotdogUp;
            }
			break;
		case Product_Type.Meat:
			if (GameSetting.MeatUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.MeatUp = ++GameSetting.MeatUp;
				PlayerPrefs.SetInt ("MeatUp", GameSetting.MeatUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.MeatUp;
            }
			break;
		case Product_Type.Sausage:
			if (GameSetting.SausageUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price  && GameConstan.GetGem( ) >= _priceGem)  {
				GameSetting.SausageUp = ++GameSetting.SausageUp;
				PlayerPrefs.SetInt ("SausageUp", GameSetting.SausageUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.SausageUp;
            }
			break;
		case Product_Type.Tomato:
			if (GameSetting.TomatoUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.TomatoUp = ++GameSetting.TomatoUp;
				PlayerPrefs.SetInt ("TomatoUp", GameSetting.TomatoUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.TomatoUp;
            }
			break;
		case Product_Type.Chetkup:
			if (GameSetting.ChetkupUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.ChetkupUp = ++GameSetting.ChetkupUp;
				PlayerPrefs.SetInt ("ChetkupUp", GameSetting.ChetkupUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.ChetkupUp;
            }
			break;
		case Product_Type.Coke:
			if (GameSetting.CokeUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.CokeUp = ++GameSetting.CokeUp;
				PlayerPrefs.SetInt ("CokeUp", GameSetting.CokeUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful = true;
                newLevel = GameSetting.CokeUp;
            }
			break;
		case Product_Type.Soda:
			if (GameSetting.SodaUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price  && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.SodaUp = ++GameSetting.SodaUp;
				PlayerPrefs.SetInt ("SodaUp", GameSetting.SodaUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.SodaUp;
            }
			break;

		// This case saves under "CheeseUp", the key SetData.InitValue reads.
		case Product_Type.Chesse:
			if (GameSetting.CheeseUp == 3 ) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.CheeseUp = ++GameSetting.CheeseUp;
				PlayerPrefs.SetInt ("CheeseUp", GameSetting.CheeseUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.CheeseUp;
            }
			break;

		case Product_Type.Lettuce:
			if (GameSetting.LettuceUp == 3 ) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.LettuceUp = ++GameSetting.LettuceUp;
				PlayerPrefs.SetInt ("LettuceUp", GameSetting.LettuceUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.LettuceUp;
            }
			break;

		case Product_Type.Machine:
			if (GameSetting.MachineUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.MachineUp = ++GameSetting.MachineUp;
				PlayerPrefs.SetInt ("MachineUp", GameSetting.MachineUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.MachineUp;
            }
			break;

        case Product_Type.Fried:
			if (GameSetting.FriedUp == 3) {
				return;
			}
			if (GameConstan.GetCoin ( ) >= _price && GameConstan.GetGem( ) >= _priceGem) {
				GameSetting.FriedUp = ++GameSetting.FriedUp;
				PlayerPrefs.SetInt ("FriedUp", GameSetting.FriedUp);			
				GameConstan.RemoveCoins (_price);
				GameConstan.AddGem(-_priceGem);
				buySuccessful =true;
                newLevel = GameSetting.FriedUp;
            }
			break;
		}

		// A _typeName with no case above leaves buySuccessful false and goes to the failure
		// branch.
		if (buySuccessful) {
			TopBarMap.instance.updateCoinGem ();

			// All DragProductUpgrade objects in the scene are searched; only the first one with
			// this id is refreshed and animated, because of the break below.
			DragProductUpgrade[] arrProduct = FindObjectsOfType<DragProductUpgrade>();
			for (int i = 0; i < arrProduct.Length; i++) {
				if (arrProduct[i].idProduct== idProductItem) {
					arrProduct [i].updateState ();
					GameObject upgradeItem = arrProduct [i].gameObject;

					// The item grows to 1.2, returns to 1, then gets a star effect; these tweens
					// use estimated real time, so they keep running if Time.timeScale is 0.
					LeanTween.scale (upgradeItem, new Vector3 (1.2f, 1.2f, 1.0f), 0.3f).setUseEstimatedTime(true).setEase (LeanTweenType.easeInBack).setOnComplete (() => {

						LeanTween.scale (upgradeItem, Vector3.one, 0.3f).setUseEstimatedTime (true).setOnComplete (() => { 
							// The star is created at world position one, then reparented and moved
							// to the item's local origin at unit scale.
							GameObject starUpgrade = Instantiate (Resources.Load ("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
							starUpgrade.transform.SetParent (upgradeItem.transform);
							starUpgrade.transform.localScale = Vector3.one;
							starUpgrade.transform.localPosition = Vector3.zero;
							starUpgrade.SetActive (true);
                            AudioSource audioSource = starUpgrade.GetComponent<AudioSource>();
                            audioSource.volume = SettingSoundMusic.volumSound;
                            // The growing sound plays only when this purchase reached the top
                            // level, 3.
                            if(newLevel==3)
                            {
                                audioSource.clip = Resources.Load<AudioClip>("Music/upgrade_sound_growing");
                                audioSource.Play();
                            }
                           
						});

					});
					break;
				}
			}


           

            bgBlack.SetActive(false);
            // The popup shrinks to zero over 0.3 seconds, then moves off to x -1024 and
            // deactivates; OnEnable undoes all three.
            LeanTween.scale(gameObject, Vector3.zero, 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
                transform.localPosition = new Vector3(-1024f, 0, 0);
               
				gameObject.SetActive (false);	
			});
			
		} 
		else {

            // During the upgrade tutorial no purchase panel opens; the popup closes as on success,
            // but faster.
            if (!TutorialUpgrade.isTutorial)
            {
                // Coins are tested first, so the gem panel opens only when coins suffice. Example:
                // a price of 500 coins and 10 gems, with 600 coins and 5 gems held, shows buyGem.
                if (GameConstan.GetCoin( ) < _price) buyCoin.SetActive(true); else buyGem.SetActive(true);
            }
            else
            {
                 bgBlack.SetActive(false);
                 LeanTween.scale(gameObject, Vector3.zero, 0.15f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
                     transform.localPosition = new Vector3(-1024f, 0, 0);

                     gameObject.SetActive(false);
                 });
            }
		}

	}

    /// <summary>
    /// Uses the same hide sequence as after a purchase, over 0.18 seconds; the close sound plays at
    /// once rather than after the tween.
    /// </summary>
    public void Closed()
    {
		bgBlack.SetActive(false);
        LeanTween.scale(gameObject, Vector3.zero, 0.18f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() => {
            transform.localPosition = new Vector3(-1024f, 0, 0);
			gameObject.SetActive (false);
		});
        SoundManager.instance.SoundButtonClosed();

    }
}
