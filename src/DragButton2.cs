/*
 * Handles a tap on a restaurant 3 kitchen station, chosen by FoodID. On every enable, a priced
 * station looks its price up in UpgradeRestaurant3 and publishes it to GameSetting. A tap moves
 * shared GameManage state forward: string-keyed dictionaries for round pans ("Meat"+i), square
 * pans ("Sausage"+i), bowls ("Bugger"+i), plates ("Hotdog"+i), the machine and the fried slots.
 * The matching dish's DragOderFood2.idFood records which recipe the dish now holds. Sprites,
 * clocks and sounds follow each state change, and during the tutorial each action moves
 * TutorialRes3 to its next step. Burnt pans are emptied into the bin for a coin and XP penalty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A restaurant 3 station (levels 71-90), the twin of DragButton1: pans, dishes, toppings, the
/// machine and the drinks. Prices come from UpgradeRestaurant3 at the `*Up2` ranks; the clocks are
/// TimeCooking2, which reads and sets the cooking flags below.
/// </summary>
public class DragButton2 : MonoBehaviour, IPointerDownHandler, IPointerExitHandler {
	/// <summary>
	/// FoodID is parsed from Kitchen's strings ("Burrito", "PanMeat" and so on), so member names
	/// must stay in step with those strings.
	/// </summary>
	public enum Function {
		FoodOder,
		Potato,
		Coke,
		MachineNacho,
		Burrito,
		Taco,
		Cheese,
		Meat,
		Soda,
		Guacaole,
		Chilli,
		Yorgurt,
		Salad,
		Nacho,
		PanMeat,
		PanBurrito,
		Dish
	}
	/// <summary>
	/// Per-pan flags. BurritoComplete must be true before Cheese can be added. CheeseComplete gates
	/// serving from a round pan and MeatCompletel from a square pan; serving clears them.
	/// </summary>
	public bool MeatCompletel;
	public bool BurritoComplete;
	public bool CheeseComplete;
	/// <summary>
	/// Static, so it is shared by every station; discarding burnt food clears it.
	/// </summary>
	public static bool isBurnt;
	/// <summary>
	/// Static, and set true whenever burnt food is binned; nothing in this class sets it back to
	/// false.
	/// </summary>
	public static bool ItemsRecycleBin = false;
	public bool burn;
	/// <summary>
	/// These are the pan's index into Manage's arrays and dictionaries, set by name when the scene
	/// is built.
	/// </summary>
	public int PanSucsageID;
	public int PanMeatID;
	public Dictionary<string, int> StateCoke;
	public Function FoodID;
	protected int Price;
	/// <summary>
	/// First throws if no row matches both IdProduct and Rank. With doubleCoin on, a row whose
	/// Index is 25 gives Price 50.
	/// </summary>
	protected void LoadPrice (int id, int index) {
		var data = CookingDataManager.Data.UpgradeRestaurant3.First(x => Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
		Price = GameConstan.doubleCoin ? Convert.ToInt32(data.Index) * 2 : Convert.ToInt32(data.Index);
	}
	/// <summary>
	/// Runs on every enable: reloads this station's price and, for the Coke station, starts the
	/// drink clocks.
	/// </summary>
	void OnEnable () {
		StateCoke = new Dictionary<string, int> ();
		StateCoke.Add ("Coke", 0);
		// This runs on every station, but only the Coke station acts on it.
		CokeUpgrade ();
		// Product ids run from 5 (Burrito) to 14 (Nacho). Pans, Dish, the machine and Coke load no
		// price, so Price keeps its previous value for them. Cheese writes PriceCheese, while Meat
		// and Soda write PriceMeat2 and PriceSoda2.
		switch (FoodID) {
		case Function.Burrito:
			LoadPrice (5, GameSetting.BurritoUp2);
			GameSetting.PriceBurrito = Price;
			break;
		case Function.Taco:
			LoadPrice (6, GameSetting.TacoUp2);
			GameSetting.PriceTaco = Price;
			break;
		case Function.Meat:
			LoadPrice (8, GameSetting.Meat2Up2);
			GameSetting.PriceMeat2 = Price;
			break;
		case Function.Cheese:
			LoadPrice (7, GameSetting.Cheese2Up2);
			GameSetting.PriceCheese = Price;
			break;
		case Function.Salad:
			LoadPrice (9, GameSetting.SaladUp2);
			GameSetting.PriceSalad = Price;
			break;
		case Function.Guacaole:
			LoadPrice (10, GameSetting.GuacaoleUp2);
			GameSetting.PriceGuacaole = Price;
			break;
		case Function.Chilli:
			LoadPrice (11, GameSetting.ChilliUp2);
			GameSetting.PriceChilli = Price;
			break;
		case Function.Yorgurt:
			LoadPrice (12, GameSetting.YorgurtUp2);
			GameSetting.PriceYorgurt = Price;
			break;
		case Function.Soda:
			LoadPrice (13, GameSetting.Soda2Up2);
			GameSetting.PriceSoda2 = Price;
			break;
		case Function.Nacho:
			LoadPrice (14, GameSetting.NachoUp2);
			GameSetting.PriceNacho = Price;
			break;
		}
	}
	protected GameManage _manage;
	/// <summary>
	/// The lookup runs on first use and is cached. Restaurant tags the GameManage object
	/// GameController for this; if no object has that tag, GetComponent is called on null.
	/// </summary>
	protected GameManage Manage {
		get {
			if (_manage == null) {
				_manage = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManage> ();
			}
			return _manage;
		}
	}
	/// <summary>
	/// The tutorial's opening steps (14 on level 71, 15 on level 85) are moved on before the
	/// switch, so the cases below see step 0 or 8.
	/// </summary>
	public void OnPointerDown (PointerEventData eventData) {
		// Both checks run in turn. A move from 14 to 0 leaves the second check false, so only one
		// jump happens per tap.
		if (TutorialRes3.isTutorial && TutorialRes3.CurrentStep == 14) {
			TutorialRes3.instance.SetStep (0);
		}
		if (TutorialRes3.isTutorial && TutorialRes3.CurrentStep == 15) {
			TutorialRes3.instance.SetStep (8);
		}
		switch (FoodID) {
		// Tapping the Soda station does nothing.
		case Function.Soda:
			break;
		case Function.MachineNacho:
			if (GameManage.instance.newTutorials.gameObject.activeSelf) {
				GameManage.instance.newTutorials.Dismiss ();
			}
			// The machine starts only while idle and while one of the fried slots it fills (as
			// many as its upgrade level) is free.
			if (GameSetting.MachineNachoUp2 == 1 && Manage.StateMachine ["Machine"] == 0 && Manage.List_Fried ["Fried0"] == 0) {
				ClickPotato ();
			} else if (GameSetting.MachineNachoUp2 == 2 && Manage.StateMachine ["Machine"] == 0 && (Manage.List_Fried ["Fried0"] == 0 || Manage.List_Fried ["Fried1"] == 0)) {
				ClickPotato ();
			} else if (GameSetting.MachineNachoUp2 == 3 && Manage.StateMachine ["Machine"] == 0 && (Manage.List_Fried ["Fried0"] == 0 || Manage.List_Fried ["Fried1"] == 0 || Manage.List_Fried ["Fried2"] == 0)) {
				ClickPotato ();
			}
			// The tap sound plays whether or not the machine started.
			SoundManager.instance.Sound_TapFood ();
			break;
		case Function.Dish:
			// A bowl goes out first; a plate only when no bowl slot is free and plates are on
			// the menu (FoodID2 > 0).
			int burritoDishPlaced = 0;
			// At tutorial step 8 no bowl is placed, so the tap falls through to a plate.
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (TutorialRes3.isTutorial && TutorialRes3.CurrentStep == 8) {
					break;
				}
				// Bowl states: 0 empty, 1 dish, 2 noodles, 3, 4, 5 and 6 as toppings are added.
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 0) {
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 1;
					Manage.Bugger [i].gameObject.SetActive (true);
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/dish");
					// The closure reads i after 0.3 s. It still holds this slot's index only
					// because the loop breaks right away.
					LeanTween.scale (Manage.ListDish_Bugger [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
						LeanTween.scale (Manage.ListDish_Bugger [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
					});
					burritoDishPlaced = 1;
					SoundManager.instance.Sound_Dish ();
					break;
				}
			}
			// For example, with every bowl at a state other than 0 and FoodID2 at 1, the first
			// plate at state 0 is placed.
			if (burritoDishPlaced == 0 && GameSetting.FoodID2 > 0) {
				// Plate states: 0 empty, 1 dish, 2 base, 3 meat, then 4 to 7 by toppings.
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 0) {
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 1;
						Manage.Hotdog [i].gameObject.SetActive (true);
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/dish");
						LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
							LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
						});
						SoundManager.instance.Sound_Dish ();
						break;
					}
				}
			}
			// Step 0 moves to 1 and step 8 moves to 10, even when no dish was free.
			if (TutorialRes3.isTutorial && TutorialRes3.CurrentStep == 0) {
				TutorialRes3.instance.SetStep (1);
			} else if (TutorialRes3.isTutorial && TutorialRes3.CurrentStep == 8) {
				TutorialRes3.instance.SetStep (10);
			}
			break;
		case Function.Burrito:
			// Round pan states: 0 empty, 1 cooking, 2 topping added. The first empty pan is used.
			for (int i = 0; i < GameSetting.Round_Pan_Num; i++) {
				if (Manage.SetState_Round_Pan ["Meat" + i] == 0) {
					Manage.SetState_Round_Pan ["Meat" + i] = 1;
					Manage.Meat [i].gameObject.SetActive (true);
					// Instantiate names the copy "cookingSmoke(Clone)"; the serve paths find and
					// destroy it by that name.
					var smoke = Instantiate (Resources.Load ("cookingSmoke") as GameObject);
					smoke.transform.SetParent (Manage.Meat [i].transform);
					smoke.transform.localPosition = Vector3.zero;
					smoke.transform.localScale = Vector3.one;
					Manage.Meat [i].sprite = Resources.Load<Sprite> ("Restaurant3/burrito_1");
					Manage.Clock_Round [i].SetActive (true);
					// Outside the tutorial the clock starts at scale zero, so the tween grows it
					// in.
					if (!TutorialRes3.isTutorial) {
						Manage.Clock_Round [i].transform.localScale = Vector3.zero;
					}
					SoundManager.instance.Sound_TapFood ();
					LeanTween.scale (Manage.Clock_Round [i], Vector3.one, 0.2f).setEase (LeanTweenType.easeOutBack);
					// fastCooking halves the time: a TimeBurrito of 8 becomes 4.
					Manage.Clock_Round [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeBurrito;
					if (GameConstan.fastCooking) {
						Manage.Clock_Round [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeBurrito / 2;
					}
					break;
				}
			}
			// The step moves to 2 even when every pan was busy.
			if (TutorialRes3.isTutorial) {
				TutorialRes3.instance.SetStep (2);
			}
			break;
		case Function.Taco:
			// Taco makes the plate's first layer: state 1 becomes 2.
			for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
				if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 1) {
					Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 2;
					Manage.Hotdog [i].gameObject.SetActive (true);
					Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_0");
					LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
						LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
					});
					SoundManager.instance.Sound_TapFood ();
					break;
				}
			}
			if (TutorialRes3.isTutorial) {
				TutorialRes3.instance.SetStep (9);
			}
			break;
		case Function.Cheese:
			for (int i = 0; i < GameSetting.Round_Pan_Num; i++) {
				// Only on a pan whose clock has set BurritoComplete.
				if (Manage.SetState_Round_Pan ["Meat" + i] == 1 && Manage.Round_Pan [i].GetComponent<DragButton2> ().BurritoComplete == true) {
					Manage.SetState_Round_Pan ["Meat" + i] = 2;
					Manage.Meat [i].gameObject.SetActive (true);
					Manage.Meat [i].GetComponent<Animator> ().enabled = true;
					Manage.Meat [i].GetComponent<Animator> ().SetTrigger ("CookBurrito");
					// Off and on again restarts the clock before its 3 seconds are set.
					Manage.Clock_Round [i].SetActive (false);
					Manage.Clock_Round [i].SetActive (true);
					SoundManager.instance.Sound_Cheese ();
					LeanTween.scale (Manage.Clock_Round [i], Vector3.one, 0.2f).setEase (LeanTweenType.easeOutBack);
					Manage.Clock_Round [i].GetComponent<TimeCooking2> ()._timeNum = 3f;
					break;
				}
			}
			if (TutorialRes3.isTutorial) {
				TutorialRes3.instance.SetStep (4);
			}
			break;
		case Function.Meat:
			// Square pan states: 0 empty, 1 cooking.
			for (int i = 0; i < GameSetting.Square_Pan_Num; i++) {
				// The first free square pan is used; while every pan is busy the tap cooks
				// nothing.
				if (Manage.SetState_Square_Pan ["Sausage" + i] == 0) {
					Manage.SetState_Square_Pan ["Sausage" + i] = 1;
					Manage.Sausage [i].gameObject.SetActive (true);
					var smoke = Instantiate (Resources.Load ("cookingSmoke") as GameObject);
					smoke.transform.SetParent (Manage.Sausage [i].transform);
					smoke.transform.localPosition = Vector3.zero;
					smoke.transform.localScale = Vector3.one;
					Manage.Sausage [i].sprite = Resources.Load<Sprite> ("Restaurant3/meat_1");
					Manage.Clock_Square [i].SetActive (true);
					if (!TutorialRes3.isTutorial) {
						Manage.Clock_Square [i].transform.localScale = Vector3.zero;
					}
					LeanTween.scale (Manage.Clock_Square [i], Vector3.one, 0.2f).setEase (LeanTweenType.easeOutBack);
					SoundManager.instance.Sound_Meat ();
					Manage.Clock_Square [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeTaco;
					if (GameConstan.fastCooking) {
						Manage.Clock_Square [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeTaco / 2;
					}
					break;
				}
			}
			if (TutorialRes3.isTutorial) {
				TutorialRes3.instance.SetStep (11);
			}
			break;
		case Function.Salad:
			// The bowl checks here use the dish's idFood, not the bowl state. Guacamole leaves
			// idFood at 2; Yorgurt after Guacamole leaves it at 6.
			int saladOnBurrito = 0;
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood == 2) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = 3;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 4;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_3");
					saladOnBurrito = 1;
					SoundManager.instance.Sound_Salad ();
					break;
				} else if (Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood == 6) {
					// idFood -1 with state 5 waits for the Chilli case to finish the bowl.
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = -1;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 5;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_5i");
					saladOnBurrito = 1;
					SoundManager.instance.Sound_Salad ();
					break;
				}
			}
			// Salad falls back to a plate only when plates are on the menu. A plate at 3 (meat
			// only) goes to 4; a plate at 7 (yogurt on meat) goes to 5.
			if (saladOnBurrito == 0 && GameSetting.FoodID2 > 0) {
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 3) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood2> ().idFood = 8;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 4;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_2");
						SoundManager.instance.Sound_Salad ();
						break;
					} else if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 7) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood2> ().idFood = 9;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 5;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_3");
						SoundManager.instance.Sound_TapFood ();
						break;
					}
				}
			}
			break;
		// Guacamole is the bowl's first topping: only a bowl at state 2, just filled from a pan,
		// accepts it.
		case Function.Guacaole:
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 2) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = 2;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 3;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_2");
					SoundManager.instance.Sound_Salad ();
					break;
				}
			}
			if (TutorialRes3.isTutorial) {
				TutorialRes3.instance.SetStep (7);
			}
			break;
		case Function.Chilli:
			if (GameManage.instance.newTutorials.gameObject.activeSelf) {
				GameManage.instance.newTutorials.Dismiss ();
			}
			int chilliOnBurrito = 0;
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				// Finished bowls end with different idFood values. Guacamole, Salad and Chilli
				// give state 5 with idFood 4. Guacamole, Salad, Yorgurt and Chilli, in either
				// order of the middle two, give state 6 with idFood 5.
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 5 && Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood == -1) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = 5;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 6;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_5");
					chilliOnBurrito = 1;
					SoundManager.instance.Sound_TapFood ();
					break;
				} else if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 4) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = 4;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 5;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_4");
					chilliOnBurrito = 1;
					SoundManager.instance.Sound_TapFood ();
					break;
				}
			}
			// Unlike Salad, this plate fallback is not gated by FoodID2. Only a plate at state 5
			// takes chilli, leaving idFood 10.
			if (chilliOnBurrito == 0) {
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 5) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood2> ().idFood = 10;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 6;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_4");
						SoundManager.instance.Sound_TapFood ();
						break;
					}
				}
			}
			break;
		case Function.Yorgurt:
			if (GameManage.instance.newTutorials.gameObject.activeSelf) {
				GameManage.instance.newTutorials.Dismiss ();
			}
			int yogurtOnBurrito = 0;
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				// A bowl with salad (state 4, idFood 3) waits for chilli. A bowl with only
				// guacamole (state 3) gets yogurt first and idFood 6.
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 4 && Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood == 3) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = -1;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 5;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_5i");
					SoundManager.instance.Sound_TapFood ();
					yogurtOnBurrito = 1;
					break;
				} else if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 3) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = 6;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 4;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_6");
					SoundManager.instance.Sound_TapFood ();
					yogurtOnBurrito = 1;
					break;
				}
			}
			// A plate with meat only (3) becomes 7 with idFood 11. A plate with salad (4) becomes
			// 5 with idFood 9, the same as salad on top of yogurt.
			if (yogurtOnBurrito == 0) {
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 3) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood2> ().idFood = 11;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 7;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_5");
						SoundManager.instance.Sound_TapFood ();
						break;
					} else if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 4) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood2> ().idFood = 9;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 5;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_3");
						SoundManager.instance.Sound_TapFood ();
						break;
					}
				}
			}
			break;
		case Function.PanMeat:
			// Cooked meat goes to the first plate at state 2; without one it stays on the pan.
			if (MeatCompletel == true) {
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 2) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood2> ().idFood = 7;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 3;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_1");
						MeatCompletel = false;
						// These steps free the square pan: the smoke is removed, the clock hidden,
						// the state reset to 0 and the food hidden, so a later Meat tap can reuse
						// it.
						Destroy (Manage.Sausage [PanSucsageID].transform.Find ("cookingSmoke(Clone)").gameObject);
						Manage.Clock_Square [PanSucsageID].SetActive (false);
						Manage.SetState_Square_Pan ["Sausage" + PanSucsageID] = 0;
						Manage.Sausage [PanSucsageID].gameObject.SetActive (false);
						LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
							LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
						});
						SoundManager.instance.Sound_TapFood ();
						break;
					}
				}
				// The step moves to 13 even when no plate was waiting.
				if (TutorialRes3.isTutorial) {
					TutorialRes3.instance.SetStep (13);
				}
			} else if (burn == true) {
				// Burnt meat goes to the bin for 3 coins (never below 0).
				GameSetting.Current_Coins -= 3;
				if (GameSetting.Current_Coins <= 0)
					GameSetting.Current_Coins = 0;
				// The XP bar drops by 3 along with the coins. For example, 2 coins become -1 and
				// are clamped to 0.
				TopBar.instance.updateProcessXP (-3);
				// Only on these isFinish values does the coin text show the current coins against
				// STAR1.
				switch (GameSetting.isFinish) {
				case 1:
				case 2:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 11:
					TopBar.instance.txtCoins.text = GameSetting.Current_Coins.ToString () + "/" + GameSetting.STAR1.ToString ();
					break;
				}
				Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
				SoundManager.instance.SoundRecycleBin ();
				SoundManager.instance.Sound_TapFood ();
				// This is the burnSmoke copy made elsewhere, found by its "(Clone)" name.
				Destroy (Manage.Sausage [PanSucsageID].transform.Find ("burnSmoke(Clone)").gameObject);
				// This pan's own Meat child is the same object as Manage.Sausage[PanSucsageID],
				// because Restaurant adds it as the pan's child.
				transform.Find ("Meat").gameObject.SetActive (false);
				Manage.SetState_Square_Pan ["Sausage" + PanSucsageID] = 0;
				burn = false;
				isBurnt = false;
				ItemsRecycleBin = true;
				// On these levels throwing food away loses the round.
				if (GameSetting.isFinish == 7 || GameSetting.isFinish == 9 || GameSetting.isFinish == 12 || GameSetting.isFinish == 15) {
					GameLost.errorPlay = true;
					Manage._gameLose.SetActive (true);
				}
			}
			break;
		case Function.PanBurrito:
			// Finished noodles go to the first bowl at state 1; without one they stay on the pan.
			if (CheeseComplete == true) {
				for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
					if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 1) {
						Manage.SetState_ListDish_Bugger ["Bugger" + i] = 2;
						Manage.Bugger [i].gameObject.SetActive (true);
						Manage.ListDish_Bugger [i].GetComponent<DragOderFood2> ().idFood = 1;
						Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_1");
						CheeseComplete = false;
						// Both flags are cleared so that the freed pan must cook and get cheese
						// again.
						BurritoComplete = false;
						Manage.Clock_Round [PanMeatID].SetActive (false);
						Destroy (Manage.Meat [PanMeatID].transform.Find ("cookingSmoke(Clone)").gameObject);
						Manage.SetState_Round_Pan ["Meat" + PanMeatID] = 0;
						Manage.Meat [PanMeatID].gameObject.SetActive (false);
						LeanTween.scale (Manage.ListDish_Bugger [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
							LeanTween.scale (Manage.ListDish_Bugger [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
						});
						SoundManager.instance.Sound_TapFood ();
						break;
					}
				}
				if (TutorialRes3.isTutorial) {
					TutorialRes3.instance.SetStep (6);
				}
			} else if (burn == true) {
				// This is the same discard as the square pan, but the bin opens before the coins
				// are taken.
				Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
				SoundManager.instance.SoundRecycleBin ();
				SoundManager.instance.Sound_TapFood ();
				Destroy (Manage.Meat [PanMeatID].transform.Find ("burnSmoke(Clone)").gameObject);
				GameSetting.Current_Coins -= 3;
				if (GameSetting.Current_Coins <= 0)
					GameSetting.Current_Coins = 0;
				TopBar.instance.updateProcessXP (-3);
				switch (GameSetting.isFinish) {
				case 1:
				case 2:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 11:
					TopBar.instance.txtCoins.text = GameSetting.Current_Coins.ToString () + "/" + GameSetting.STAR1.ToString ();
					break;
				}
				// The Burrito child is the round pan's food image, the same object as
				// Manage.Meat[PanMeatID].
				transform.Find ("Burrito").gameObject.SetActive (false);
				Manage.SetState_Round_Pan ["Meat" + PanMeatID] = 0;
				isBurnt = false;
				burn = false;
				ItemsRecycleBin = true;
				if (GameSetting.isFinish == 7 || GameSetting.isFinish == 9 || GameSetting.isFinish == 12 || GameSetting.isFinish == 15) {
					GameLost.errorPlay = true;
					Manage._gameLose.SetActive (true);
				}
			}
			break;
		}
	}
	/// <summary>
	/// The Coke station starts as many drink clocks as its CokeUp level (1 to 3).
	/// </summary>
	void CokeUpgrade () {
		if (FoodID == Function.Coke) {
			// A CokeUp of 1 uses Soda and ClockCoke, 2 uses two ClockCokeUp1 clocks, and 3 uses
			// three ClockCokeUp2 clocks. Any other value starts nothing.
			switch (GameSetting.CokeUp) {
			case 1:
				Manage.Soda.SetActive (true);
				Manage.ClockCoke.SetActive (true);
				Manage.ClockCoke.GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeSoda;
				if (GameConstan.fastCooking) {
					Manage.ClockCoke.GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeSoda / 2f;
				}
				break;
			case 2:
				for (int i = 0; i < 2; i++) {
					Manage.ClockCokeUp1 [i].SetActive (true);
					Manage.ClockCokeUp1 [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeSoda;
					if (GameConstan.fastCooking) {
						Manage.ClockCokeUp1 [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeSoda / 2f;
					}
				}
				break;
			case 3:
				for (int i = 0; i < 3; i++) {
					Manage.ClockCokeUp2 [i].SetActive (true);
					Manage.ClockCokeUp2 [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeSoda;
					if (GameConstan.fastCooking) {
						Manage.ClockCokeUp2 [i].GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeSoda / 2f;
					}
				}
				break;
			}
		}
	}
	/// <summary>
	/// Marks the machine busy and starts its clock; TimeCooking2 frees it when the batch is done.
	/// </summary>
	void ClickPotato () {
		// While the state is 1, the machine check in OnPointerDown refuses another batch.
		Manage.StateMachine ["Machine"] = 1;
		Manage.ClockMachine.SetActive (true);
		// The clock's parent is the machine station, whose Machine/cookingSmoke child Restaurant
		// builds.
		Manage.ClockMachine.transform.parent.Find ("Machine/cookingSmoke").gameObject.SetActive (true);
		Manage.ClockMachine.GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeMachineNacho;
		if (GameConstan.fastCooking) {
			Manage.ClockMachine.GetComponent<TimeCooking2> ()._timeNum = GameSetting.TimeMachineNacho / 2;
		}
	}
	/// <summary>
	/// Empty, but IPointerExitHandler requires it.
	/// </summary>
	public void OnPointerExit (PointerEventData eventData) {
	}
}
