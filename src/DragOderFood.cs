using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// A finished restaurant 1 dish, glass or fries slot, as DragOderFood1: a tap serves it to the
/// waiting customer who ordered it, and a quick second tap with nobody waiting bins a dish.
/// </summary>
public class DragOderFood : MonoBehaviour, IPointerClickHandler {

	public enum ListFood {
		BurgerOrder,
		HotdogOrder,
		Coke,
		Fried
	}

	public ListFood _listFoodOrder;
	// Zero means the slot is empty; otherwise the R1 order id (burgers 1-5, hotdogs 6-7, coke 8,
	// fries 9).
	public int idFood;
	// The hotdog or burger dish slot this object is, in GameManage's dish states.
	public int PanSucsageID;
	public int PanMeatID;
	private float maxTimeLeft;
	public List<GameObject> _listObjet;
	private int idCus;
	protected GameManage _manage;
	protected int PriceFood;
	// Seconds since the last tap with nobody waiting; under 0.5 makes a double tap.
	private float timeTap;

	void Start () {
		_listObjet = new List<GameObject> ();
	}
	protected GameManage Manage {
		get {
			if (_manage == null) {
				_manage = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManage> ();
			}
			return _manage;
		}
	}
	void Update () {
		timeTap += Time.deltaTime;
	}

	/// <summary>
	/// A dish earns the prices of what is on it: a burger its bun and meat plus its toppings in
	/// the order they go on (tomato, lettuce, cheese, ketchup), a hotdog its bun and sausage plus
	/// ketchup.
	/// </summary>
	int Price (int id) {
		switch (id) {
		case 1:
			return GameSetting.PriceBurger + GameSetting.PriceMeat;
		case 2:
			return Price (1) + GameSetting.PriceTomato;
		case 3:
			return Price (2) + GameSetting.PriceLettuce;
		case 4:
			return Price (3) + GameSetting.PriceCheese;
		case 5:
			return Price (4) + GameSetting.PriceChetkup;
		case 6:
			return GameSetting.PriceHotdog + GameSetting.PriceSausage;
		case 7:
			return Price (6) + GameSetting.PriceChetkup;
		case 8:
			return GameSetting.PriceSoda;
		default:
			return GameSetting.PriceFried;
		}
	}

	public void OnPointerClick (PointerEventData eventData) {
		if (idFood == 0) {
			return;
		}
		PriceFood = Price (idFood);
		// Customers lose the "Player" tag once their order is complete.
		GameObject[] customers = GameObject.FindGameObjectsWithTag ("Player");
		for (int i = 0; i < customers.Length; i++) {
			for (int j = 0; j < customers [i].GetComponent<PlayerController> ().idFood.Length; j++) {
				if (customers [i].GetComponent<PlayerController> ().idFood [j] == idFood) {
					_listObjet.Add (customers [i]);
					break;
				}
			}
		}
		if (_listObjet.Count > 0) {
			// Among those who want it, the customer who has waited longest is served.
			maxTimeLeft = 0;
			idCus = 0;
			for (int i = 0; i < _listObjet.Count; i++) {
				if (_listObjet [i] != null && maxTimeLeft < _listObjet [i].GetComponent<PlayerController> ()._timeLeft) {
					maxTimeLeft = _listObjet [i].GetComponent<PlayerController> ()._timeLeft;
					idCus = i;
				}
			}
			PlayerController player = _listObjet [idCus].GetComponent<PlayerController> ();
			for (int i = 0; i < player.idFood.Length; i++) {
				if (player.idFood [i] == idFood) {
					player.idFood [i] = 0;
					player.OrderSussuce (i);
					Serve (player.transform);
					if (player.idFood [0] == 0 && player.idFood [1] == 0 && player.idFood [2] == 0) {
						player.OrderDone ();
						player.gameObject.tag = "PlayerDone";
						if (player.isHeart) {
							CaculatorHeart ();
						} else {
							CaculatorGameEnd ();
						}
					}
					// The dish slot is free again; the tutorial's copy of a dish frees the slot it
					// stands for.
					switch (_listFoodOrder) {
					case ListFood.BurgerOrder:
						Manage.SetState_ListDish_Bugger ["Bugger" + PanMeatID] = 0;
						Manage.ListDish_Bugger [PanMeatID].GetComponent<DragOderFood> ().idFood = 0;
						break;
					case ListFood.HotdogOrder:
						Manage.SetState_ListDish_Hotdog ["Hotdog" + PanSucsageID] = 0;
						Manage.ListDish_Hotdog [PanSucsageID].GetComponent<DragOderFood> ().idFood = 0;
						break;
					}
					CaculatorCoins ();
					idFood = 0;
					// The first-day tutorial moves on when its burger (step 4) or its drink (step 7)
					// is served.
					if (TutorialController.isTutorial && TutorialController.CurrentStep == 4) {
						TutorialController.instance.SetStep (5);
					} else if (TutorialController.isTutorial && TutorialController.CurrentStep == 7) {
						TutorialController.instance.SetStep (8);
					}
					break;
				}
			}
			//check combo
			if (GameManage.coutTimeCombo > 1 && GameManage.coutCombo > 0) {
				GameManage.coutCombo = 1;
			} else if (GameManage.coutTimeCombo <= 1 || GameManage.coutCombo == 0) {
				GameManage.coutCombo++;
				if (GameManage.coutCombo == 3) {
					CallCombo (_listObjet [idCus], 3);
				} else if (GameManage.coutCombo == 4) {
					ComboController combo = FindObjectOfType<ComboController> ();
					if (combo)
						combo.numberCombo = 0;
					CallCombo (_listObjet [idCus], 4);
				} else if (GameManage.coutCombo == 5) {
					GameManage.coutCombo = 0;
					foreach (ComboController combo in FindObjectsOfType<ComboController> ()) {
						combo.numberCombo = 0;
					}
					CallCombo (_listObjet [idCus], 5);
				}
			} else {
				GameManage.coutCombo = 0;
			}
			GameManage.coutTimeCombo = 0;
			_listObjet.Clear ();
		} else if (timeTap >= 0.5f) {
			timeTap = 0;
		} else {
			// A second tap within half a second bins a burger or hotdog; glasses and fries stay.
			Transform food = transform.Find ("Burger");
			if (food != null) {
				Manage.SetState_ListDish_Bugger ["Bugger" + PanMeatID] = 0;
			} else {
				food = transform.Find ("Hotdog");
				if (food != null) {
					Manage.SetState_ListDish_Hotdog ["Hotdog" + PanSucsageID] = 0;
				}
			}
			if (food != null) {
				idFood = 0;
				food.gameObject.SetActive (false);
				Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
				SoundManager.instance.SoundRecycleBin ();
				if (TutorialController.isTutorial && TutorialController.CurrentStep == 12) {
					TutorialController.instance.SetStep (13);
				}
			}
		}
		SoundManager.instance.Sound_TapFood ();
	}

	/// <summary>
	/// Sends the dish flying to the customer and empties this slot: a dish hides its food, a glass
	/// empties and starts refilling, a fries slot frees its fryer place.
	/// </summary>
	void Serve (Transform customer) {
		Vector3 tap = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		GameObject cloneOrder = Instantiate (Resources.Load ("OrderEffect/Food" + idFood), new Vector3 (tap.x, tap.y, 0), Quaternion.identity) as GameObject;
		cloneOrder.transform.SetParent (transform);
		if (TutorialController.isTutorial) {
			// The tutorial's copy sits in a panel that is about to close.
			cloneOrder.transform.SetParent (transform.parent.parent.parent);
		}
		cloneOrder.transform.localScale = Vector3.one;
		if (idFood == 9) {
			cloneOrder.transform.SetParent (transform.parent);
			cloneOrder.transform.localPosition = transform.localPosition;
		}
		cloneOrder.GetComponent<MoveOrder> ()._target = customer;

		if (transform.Find ("Burger") != null) {
			transform.Find ("Burger").gameObject.SetActive (false);
		} else if (transform.Find ("Hotdog") != null) {
			transform.Find ("Hotdog").gameObject.SetActive (false);
		} else if (transform.Find ("Glass") != null) {
			transform.Find ("Glass").GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("glass0");
			GameObject clock = transform.Find ("Clock").gameObject;
			clock.SetActive (true);
			clock.GetComponent<TimeCooking> ()._timeNum = GameConstan.fastCooking ? GameSetting.TimeSoda / 2f : GameSetting.TimeSoda;
		} else if (idFood == 9) {
			Manage.List_Fried ["Fried" + GetComponent<Fried> ().index] = 0;
			GetComponent<UnityEngine.UI.Image> ().enabled = false;
		}
	}

	/// <summary>
	/// On coin goals a dish adds its price to coins and experience; on gem goals it also gives a
	/// gem.
	/// </summary>
	void CaculatorCoins () {
		switch (GameSetting.isFinish) {
		case 1:
		case 2:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 11:
			GameSetting.Current_Coins += PriceFood;
			TopBar.instance.updateProgressCoin ();
			TopBar.instance.updateProcessXP (PriceFood);
			break;
		case 4:
		case 12:
		case 14:
			GameSetting.Current_Gems += 1;
			GameSetting.Current_Coins += PriceFood;
			TopBar.instance.updateProcessXP (PriceFood);
			TopBar.instance.updateProgressGem ();
			break;
		}
	}

	/// <summary>
	/// On heart goals a heart customer's finished order gives a heart plus the price.
	/// </summary>
	void CaculatorHeart () {
		switch (GameSetting.isFinish) {
		case 3:
		case 10:
		case 13:
		case 15:
			GameSetting.Current_Heart += 1;
			GameSetting.Current_Coins += PriceFood;
			TopBar.instance.updateProcessXP (PriceFood);
			TopBar.instance.updateProgressHeart ();
			break;
		}
	}

	void CaculatorGameEnd () {
		switch (GameSetting.isFinish) {
		case 3:
		case 10:
		case 13:
		case 15:
			GameSetting.Current_Coins += PriceFood;
			TopBar.instance.updateProcessXP (PriceFood);
			break;
		}
	}

	void CallCombo (GameObject customer, int number) {
		GameObject comboClone = Instantiate (Resources.Load ("Prefab/Combo"), Vector3.one, Quaternion.identity) as GameObject;
		comboClone.transform.SetParent (customer.transform.parent);
		comboClone.transform.localScale = Vector3.one;
		comboClone.transform.localPosition = customer.transform.localPosition;
		comboClone.GetComponent<ComboController> ().numberCombo = number;
		comboClone.SetActive (true);
	}
}
