using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Linq;

/// <summary>
/// A restaurant 1 station: an ingredient (buns, meat, sausage, toppings), a pan, the drink machine
/// or the fryer. A tap puts its item where it goes, following DragButton1's pattern.
/// </summary>
public class DragButton : MonoBehaviour, IPointerDownHandler {
	public enum Function {
		Burger,
		Hotdog,
		Meat,
		Sausage,
		Tomato,
		Lettuce,
		Cheese,
		Chetkup,
		Coke,
		Machine,
		PanMeat,
		PanSausage
	}
	// Set on a pan when its food is cooked and can be put on a bun.
	public bool MeatCompletel;
	public static bool isBurnt;
	public static bool ItemsRecycleBin = false;
	public bool burn;
	public int PanSucsageID;
	public int PanMeatID;
	public Function FoodID;
	protected int Price;
	protected void LoadPrice (int id, int index) {
		var data = CookingDataManager.Data.Upgrade.First (x => Convert.ToInt32 (x.IdProduct) == id && Convert.ToInt32 (x.Rank) == index);
		Price = GameConstan.doubleCoin ? Convert.ToInt32 (data.Index) * 2 : Convert.ToInt32 (data.Index);
	}
	/// <summary>
	/// Each ingredient station loads its price for its upgrade rank; the drink machine also loads
	/// the soda price and starts its glasses' clocks, and the fryer loads the fries price.
	/// </summary>
	void OnEnable () {
		switch (FoodID) {
		case Function.Burger:
			LoadPrice (5, GameSetting.BurgerUp);
			GameSetting.PriceBurger = Price;
			break;
		case Function.Hotdog:
			LoadPrice (6, GameSetting.HotdogUp);
			GameSetting.PriceHotdog = Price;
			break;
		case Function.Cheese:
			LoadPrice (7, GameSetting.CheeseUp);
			GameSetting.PriceCheese = Price;
			break;
		case Function.Meat:
			LoadPrice (8, GameSetting.MeatUp);
			GameSetting.PriceMeat = Price;
			break;
		case Function.Lettuce:
			LoadPrice (9, GameSetting.LettuceUp);
			GameSetting.PriceLettuce = Price;
			break;
		case Function.Tomato:
			LoadPrice (10, GameSetting.TomatoUp);
			GameSetting.PriceTomato = Price;
			break;
		case Function.Chetkup:
			LoadPrice (11, GameSetting.ChetkupUp);
			GameSetting.PriceChetkup = Price;
			break;
		case Function.Sausage:
			LoadPrice (12, GameSetting.SausageUp);
			GameSetting.PriceSausage = Price;
			break;
		case Function.Coke:
			LoadPrice (13, GameSetting.SodaUp);
			GameSetting.PriceSoda = Price;
			CokeUpgrade ();
			break;
		case Function.Machine:
			LoadPrice (14, GameSetting.FriedUp);
			GameSetting.PriceFried = Price;
			break;
		}
	}
	protected GameManage _manage;
	protected GameManage Manage {
		get {
			if (_manage == null) {
				_manage = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManage> ();
			}
			return _manage;
		}
	}
	/// <summary>
	/// Burger dish states: 0 empty, 1 bun, then idFood + 1 once the meat is on (2 for id 1 up to 6
	/// for id 5). Hotdog dish states: 0 empty, 1 bun, 2 sausage (id 6), 3 ketchup (id 7). Pans: 0
	/// empty, 1 in use. Each tap serves the first slot that fits.
	/// </summary>
	public void OnPointerDown (PointerEventData eventData) {
		switch (FoodID) {
		case Function.Burger:
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 0) {
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 1;
					Manage.Bugger [i].gameObject.SetActive (true);
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Upgrade/Up" + GameSetting.BurgerUp + "/burgerbun");
					Bounce (Manage.ListDish_Bugger [i]);
					SoundManager.instance.Sound_Dish ();
					break;
				}
			}
			if (TutorialController.isTutorial && TutorialController.CurrentStep == 0) {
				TutorialController.instance.SetStep (1);
			}
			break;
		case Function.Hotdog:
			for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
				if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 0) {
					Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 1;
					Manage.Hotdog [i].gameObject.SetActive (true);
					Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Upgrade/Up" + GameSetting.HotdogUp + "/hotdogbun");
					Bounce (Manage.ListDish_Hotdog [i]);
					SoundManager.instance.Sound_Dish ();
					break;
				}
			}
			break;
		case Function.Meat:
			for (int i = 0; i < GameSetting.Round_Pan_Num; i++) {
				if (Manage.SetState_Round_Pan ["Meat" + i] == 0) {
					Manage.SetState_Round_Pan ["Meat" + i] = 1;
					StartCooking (Manage.Meat [i], "meat_1", Manage.Clock_Round [i], GameSetting.TimeMeat);
					break;
				}
			}
			if (TutorialController.isTutorial && TutorialController.CurrentStep == 1) {
				TutorialController.instance.SetStep (2);
			}
			break;
		case Function.Sausage:
			for (int i = 0; i < GameSetting.Square_Pan_Num; i++) {
				if (Manage.SetState_Square_Pan ["Sausage" + i] == 0) {
					Manage.SetState_Square_Pan ["Sausage" + i] = 1;
					StartCooking (Manage.Sausage [i], "sausage_1", Manage.Clock_Square [i], GameSetting.TimeSausage);
					break;
				}
			}
			break;
		// The burger toppings go on in a fixed order, each only on the burger that has the one
		// before: tomato on id 1, lettuce on 2, cheese on 3, ketchup on 4.
		case Function.Tomato:
			AddTopping (2);
			break;
		case Function.Lettuce:
			AddTopping (3);
			break;
		case Function.Cheese:
			AddTopping (4);
			break;
		case Function.Chetkup:
			// A burger with cheese takes the ketchup first; otherwise it goes on a hotdog.
			if (!AddTopping (5) && GameSetting.FoodID2 > 0) {
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 2) {
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 3;
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood> ().idFood = 7;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Upgrade/Up" + GameSetting.HotdogUp + "/hd7");
						SoundManager.instance.Sound_Salad ();
						break;
					}
				}
			}
			break;
		case Function.Machine:
			// The fryer starts only while idle and while one of its fried slots (as many as
			// MachineUp) is free.
			bool free = false;
			for (int i = 0; i < GameSetting.MachineUp; i++) {
				if (Manage.List_Fried ["Fried" + i] == 0) {
					free = true;
				}
			}
			if (Manage.StateMachine ["Machine"] == 0 && free) {
				ClickPotato ();
			}
			SoundManager.instance.Sound_TapFood ();
			break;
		case Function.PanMeat:
			if (MeatCompletel == true) {
				for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
					if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 1) {
						Manage.SetState_ListDish_Bugger ["Bugger" + i] = 2;
						Manage.ListDish_Bugger [i].GetComponent<DragOderFood> ().idFood = 1;
						Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Upgrade/Up" + GameSetting.BurgerUp + "/burger2");
						MeatCompletel = false;
						EmptyPan (Manage.Meat [PanMeatID], Manage.Clock_Round [PanMeatID]);
						Manage.SetState_Round_Pan ["Meat" + PanMeatID] = 0;
						Bounce (Manage.ListDish_Bugger [i]);
						if (TutorialController.isTutorial && TutorialController.CurrentStep == 3) {
							TutorialController.instance.SetStep (4);
						}
						break;
					}
				}
			} else if (burn == true) {
				ThrowBurnt ("Meat");
				Manage.SetState_Round_Pan ["Meat" + PanMeatID] = 0;
			}
			break;
		case Function.PanSausage:
			if (MeatCompletel == true) {
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 1) {
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 2;
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood> ().idFood = 6;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Upgrade/Up" + GameSetting.HotdogUp + "/hd6");
						MeatCompletel = false;
						EmptyPan (Manage.Sausage [PanSucsageID], Manage.Clock_Square [PanSucsageID]);
						Manage.SetState_Square_Pan ["Sausage" + PanSucsageID] = 0;
						Bounce (Manage.ListDish_Hotdog [i]);
						break;
					}
				}
			} else if (burn == true) {
				ThrowBurnt ("Sausage");
				Manage.SetState_Square_Pan ["Sausage" + PanSucsageID] = 0;
			}
			break;
		}
	}
	/// <summary>
	/// Puts the topping that makes burger id on the first burger with id - 1; false if none has.
	/// </summary>
	bool AddTopping (int id) {
		for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
			if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == id) {
				Manage.SetState_ListDish_Bugger ["Bugger" + i] = id + 1;
				Manage.ListDish_Bugger [i].GetComponent<DragOderFood> ().idFood = id;
				Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + (id + 1));
				SoundManager.instance.Sound_Salad ();
				return true;
			}
		}
		return false;
	}
	void StartCooking (UnityEngine.UI.Image food, string sprite, GameObject clock, int time) {
		food.gameObject.SetActive (true);
		var smoke = Instantiate (Resources.Load ("cookingSmoke") as GameObject);
		smoke.transform.SetParent (food.transform);
		smoke.transform.localPosition = Vector3.zero;
		smoke.transform.localScale = Vector3.one;
		food.sprite = Resources.Load<Sprite> (sprite);
		clock.SetActive (true);
		if (!TutorialController.isTutorial) {
			clock.transform.localScale = Vector3.zero;
		}
		LeanTween.scale (clock, Vector3.one, 0.2f).setEase (LeanTweenType.easeOutBack);
		// Fast cooking halves the time: 7 becomes 3.5.
		clock.GetComponent<TimeCooking> ()._timeNum = GameConstan.fastCooking ? time / 2f : time;
		SoundManager.instance.Sound_Meat ();
	}
	void EmptyPan (UnityEngine.UI.Image food, GameObject clock) {
		Destroy (food.transform.Find ("cookingSmoke(Clone)").gameObject);
		clock.SetActive (false);
		food.gameObject.SetActive (false);
		SoundManager.instance.Sound_TapFood ();
	}
	/// <summary>
	/// Throwing burnt food away costs 3 coins (never below 0) and counts as food in the bin, which
	/// loses the levels of goal 7, 9, 12 and 15.
	/// </summary>
	void ThrowBurnt (string food) {
		GameSetting.Current_Coins -= 3;
		if (GameSetting.Current_Coins <= 0)
			GameSetting.Current_Coins = 0;
		TopBar.instance.updateProcessXP (-3);
		TopBar.instance.updateProgressCoin ();
		Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
		SoundManager.instance.SoundRecycleBin ();
		SoundManager.instance.Sound_TapFood ();
		// The burnt smoke sits on this pan's own food image.
		Transform item = transform.Find (food);
		Destroy (item.Find ("burnSmoke(Clone)").gameObject);
		item.gameObject.SetActive (false);
		burn = false;
		isBurnt = false;
		ItemsRecycleBin = true;
		if (GameSetting.isFinish == 7 || GameSetting.isFinish == 9 || GameSetting.isFinish == 12 || GameSetting.isFinish == 15) {
			GameLost.errorPlay = true;
			Manage._gameLose.SetActive (true);
		}
		if (TutorialController.isTutorial && TutorialController.CurrentStep == 11) {
			TutorialController.instance.SetStep (12);
		}
	}
	void Bounce (GameObject dish) {
		LeanTween.scale (dish, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
			LeanTween.scale (dish, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
		});
	}
	/// <summary>
	/// The drink machine fills as many glasses as its CokeUp level: one at level 1, two at 2, three
	/// at 3.
	/// </summary>
	void CokeUpgrade () {
		switch (GameSetting.CokeUp) {
		case 1:
			Manage.Soda.SetActive (true);
			FillGlass (Manage.ClockCoke);
			break;
		case 2:
			for (int i = 0; i < 2; i++) {
				FillGlass (Manage.ClockCokeUp1 [i]);
			}
			break;
		case 3:
			for (int i = 0; i < 3; i++) {
				FillGlass (Manage.ClockCokeUp2 [i]);
			}
			break;
		}
	}
	void FillGlass (GameObject clock) {
		clock.SetActive (true);
		clock.GetComponent<TimeCooking> ()._timeNum = GameConstan.fastCooking ? GameSetting.TimeSoda / 2f : GameSetting.TimeSoda;
	}
	/// <summary>
	/// Marks the fryer busy until its clock hands out the fries.
	/// </summary>
	void ClickPotato () {
		Manage.StateMachine ["Machine"] = 1;
		Manage.ClockMachine.SetActive (true);
		Manage.ClockMachine.transform.parent.Find ("Machine/cookingSmoke").gameObject.SetActive (true);
		Manage.ClockMachine.GetComponent<TimeCooking> ()._timeNum = GameConstan.fastCooking ? GameSetting.TimeFried / 2f : GameSetting.TimeFried;
	}
}
