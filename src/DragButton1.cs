/*
 * Handles taps on kitchen items in a cooking scene. Each instance is set to one Function value,
 * and a pointer-down moves shared slot state on the GameManage object found by the
 * "GameController" tag. That state lives in string-keyed dictionaries ("Bugger"+i, "Hotdog"+i,
 * "Meat"+i, "Sausage"+i), whose integer values step forward one ingredient at a time. A tap finds
 * the first slot in the required state, moves it to the next state, swaps its sprite and plays a
 * sound. On enable, the item loads its price into GameSetting, and the Coke item starts its drink
 * clocks; TutorialRes2 steps advance alongside the taps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using EasyMobile;
using System.Linq;
using System.Xml.Serialization;
using Gamekit2D;

public class DragButton1 : MonoBehaviour, IPointerDownHandler, IPointerExitHandler {
	string path = string.Empty;
	/// <summary>
	/// Picks which branch of OnEnable and OnPointerDown runs for this instance; values with no case
	/// there, such as FoodOder, Potato and Coke, make a tap do nothing beyond the tutorial checks.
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
	/// These flags gate the pan taps: PanMeat needs MeatCompletel, PanBurrito needs CheeseComplete,
	/// and the Cheese tap reads BurritoComplete on the round pan's own DragButton1; the pan
	/// branches clear them after serving.
	/// </summary>
	public bool MeatCompletel;
	public bool BurritoComplete;
	public bool CheeseComplete;
	/// <summary>
	/// Static, so the value is shared by every DragButton1; both burn-discard branches reset it to
	/// false.
	/// </summary>
	public static bool isBurnt;
	/// <summary>
	/// Static flag raised whenever a burnt pan is emptied into the recycle bin.
	/// </summary>
	public static bool ItemsRecycleBin = false;
	/// <summary>
	/// Per-pan flag: when set and the pan's food is not complete, a tap discards the food at a cost
	/// instead of serving it.
	/// </summary>
	public bool burn;
	/// <summary>
	/// Index of the square-pan slot (Sausage, Clock_Square, "Sausage"+id) this PanMeat button
	/// clears when it serves or discards.
	/// </summary>
	public int PanSucsageID;
	/// <summary>
	/// Index of the round-pan slot (Meat, Clock_Round, "Meat"+id) this PanBurrito button clears.
	/// </summary>
	public int PanMeatID;
	/// <summary>
	/// Rebuilt on every enable, so the "Coke" entry always starts at 0.
	/// </summary>
	public Dictionary<string, int> StateCoke;
	public Function FoodID;
	/// <summary>
	/// Holds the last value written by LoadPrice; OnEnable copies it into the matching GameSetting
	/// price field.
	/// </summary>
	protected int Price;
	/// <summary>
	/// Takes the first UpgradeRestaurant2 row whose IdProduct equals id and whose Rank equals
	/// index, both parsed with Convert.ToInt32. First throws InvalidOperationException when no row
	/// matches, so each product needs a row for every upgrade level. Index is doubled under
	/// doubleCoin, e.g. "15" becomes 30.
	/// </summary>
	protected void LoadPrice(int id, int index) {
		var data = CookingDataManager.Data.UpgradeRestaurant2.First(x => Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
		Price = GameConstan.doubleCoin ? Convert.ToInt32(data.Index) * 2 : Convert.ToInt32(data.Index);
	}
	/// <summary>
	/// Runs on each activation, so prices are re-read at the current upgrade level each time.
	/// CokeUpgrade runs first and only touches Manage for the Coke item.
	/// </summary>
	void OnEnable () {
		StateCoke = new Dictionary<string, int> ();
		if (!StateCoke.ContainsKey ("Coke")) {
			StateCoke.Add ("Coke", 0);
		} else {
			StateCoke.Add ("Coke", 0);
		}
		CokeUpgrade ();
		// Each case pairs a fixed product id with that food's upgrade level from GameSetting, then
		// publishes the price. Functions without a case load no price and leave Price unchanged.
		switch (FoodID) {
		
		case Function.Burrito:
			LoadPrice(5, GameSetting.BurritoUp);
			GameSetting.PriceBurrito = Price;
			break;
		case Function.Taco:
			LoadPrice(6, GameSetting.TacoUp);
			GameSetting.PriceTaco = Price;
			break;
		case Function.Meat:
			LoadPrice(8, GameSetting.Meat2Up);
			GameSetting.PriceMeat2 = Price;
			break;
		case Function.Cheese:
			LoadPrice(7, GameSetting.Cheese2Up);
			GameSetting.PriceCheese = Price;
			break;
		case Function.Salad:
			LoadPrice(9, GameSetting.SaladUp);
			GameSetting.PriceSalad = Price;
			break;
		case Function.Guacaole:
			LoadPrice(10, GameSetting.GuacaoleUp);
			GameSetting.PriceGuacaole = Price;
			break;
		case Function.Chilli:
			LoadPrice(11, GameSetting.ChilliUp);
			GameSetting.PriceChilli = Price;
			break;
		case Function.Yorgurt:
			LoadPrice(12, GameSetting.YorgurtUp);
			GameSetting.PriceYorgurt = Price;
			break;
		case Function.Soda:
			LoadPrice(13, GameSetting.Soda2Up);
			GameSetting.PriceSoda2 = Price;
			break;
		case Function.Nacho:
			LoadPrice(14, GameSetting.NachoUp);
			GameSetting.PriceNacho = Price;
			break;
		}
	}
		/// <summary>
		/// Cache for Manage; stays null until the first access.
		/// </summary>
		protected GameManage _manage;
		/// <summary>
		/// Lazily looks up the object tagged "GameController" and caches its GameManage. If no
		/// object has that tag, FindGameObjectWithTag returns null and the GetComponent call
		/// throws.
		/// </summary>
		protected GameManage Manage
		{
			get
			{
				if (_manage == null)
				{
					_manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
				}
				return _manage;
			}
		}
	/// <summary>
	/// Remaps two tutorial steps before dispatching on FoodID. The second check reads CurrentStep
	/// again after the first may have called SetStep.
	/// </summary>
	public void OnPointerDown (PointerEventData eventData) {

		if (TutorialRes2.isTutorial && TutorialRes2.CurrentStep == 14) {
			TutorialRes2.instance.SetStep (0);
		}
		if (TutorialRes2.isTutorial && TutorialRes2.CurrentStep == 15) {
			TutorialRes2.instance.SetStep (8);
		}
		switch (FoodID) {
		// Soda taps do nothing here.
		case Function.Soda:
			break;
		// Starts the nacho machine only when it is idle ("Machine" is 0) and a fryer slot usable
		// at the current upgrade level is empty. Level 1 checks Fried0, level 2 also Fried1, level
		// 3 also Fried2. Example: level 2 with Fried0 = 1 and Fried1 = 0 calls ClickPotato. Any
		// other level never starts it, but the tap sound always plays.
		case Function.MachineNacho:
			if (GameManage.instance.newTutorials.gameObject.activeSelf) {
				GameManage.instance.newTutorials.Dismiss ();
			}
			if (GameSetting.MachineNachoUp == 1 && Manage.StateMachine ["Machine"] == 0 && Manage.List_Fried ["Fried0"] == 0) {
				ClickPotato ();
			} else if (GameSetting.MachineNachoUp == 2 && Manage.StateMachine ["Machine"] == 0 &&  (Manage.List_Fried ["Fried0"] == 0 || Manage.List_Fried ["Fried1"] == 0)) {
				ClickPotato ();
			} else if (GameSetting.MachineNachoUp == 3 && Manage.StateMachine ["Machine"] == 0 &&  (Manage.List_Fried ["Fried0"] == 0 || Manage.List_Fried ["Fried1"] == 0 || Manage.List_Fried["Fried2"] == 0)) {
				ClickPotato ();
			}
			SoundManager.instance.Sound_TapFood ();
			break;
		// Puts an empty dish on the first free burrito plate (state 0 to 1). If none was placed
		// and a second food is unlocked (FoodID2 > 0), it tries the taco plates the same way. At
		// tutorial step 8 the burrito loop exits at once, so the dish can only land on a taco
		// plate.
		case Function.Dish:
			int burritoDishPlaced = 0;
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (TutorialRes2.isTutorial && TutorialRes2.CurrentStep == 8) {
					break;
				}
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 0) {
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 1;
					Manage.Bugger [i].gameObject.SetActive (true);
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/dish");
					// The closure captures i; because the loop breaks right after, i still holds
					// this plate's index when the shrink-back callback runs.
					LeanTween.scale (Manage.ListDish_Bugger [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
						LeanTween.scale (Manage.ListDish_Bugger [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
					});
					burritoDishPlaced = 1;
					SoundManager.instance.Sound_Dish ();
					break;
				}
			}
			if (burritoDishPlaced == 0 && GameSetting.FoodID2 > 0) { 
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 0) {
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 1;
						Manage.Hotdog [i].gameObject.SetActive (true);
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/dish");
						LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
							LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
						});
						SoundManager.instance.Sound_Dish ();
						break;
					}
				}
			}
			// Both tutorial advances happen even when no plate was free.
			if (TutorialRes2.isTutorial && TutorialRes2.CurrentStep == 0) {
				TutorialRes2.instance.SetStep (1);
			} else if (TutorialRes2.isTutorial && TutorialRes2.CurrentStep == 8) {
				TutorialRes2.instance.SetStep (10);  
			}
			break;
		// Loads food onto the first empty round pan (state 0 to 1), parents a smoke effect to it
		// and shows its clock. Outside the tutorial the clock starts at zero scale so the tween
		// pops it in. The timer is TimeBurrito, halved under fastCooking, e.g. 8 becomes 4.
		case Function.Burrito:
			for (int i = 0; i < GameSetting.Round_Pan_Num; i++) {
				if (Manage.SetState_Round_Pan ["Meat" + i] == 0) {
					Manage.SetState_Round_Pan ["Meat" + i] = 1;
					Manage.Meat [i].gameObject.SetActive (true);
					var smoke = Instantiate (Resources.Load ("cookingSmoke") as GameObject);
					smoke.transform.SetParent (Manage.Meat [i].transform);
					smoke.transform.localPosition = Vector3.zero;
					smoke.transform.localScale = Vector3.one;
					Manage.Meat [i].sprite = Resources.Load<Sprite> ("Restaurant2/burrito_1");
					Manage.Clock_Round [i].SetActive (true);
					if (!TutorialRes2.isTutorial) {
						Manage.Clock_Round [i].transform.localScale = Vector3.zero;
					}
					SoundManager.instance.Sound_TapFood();
					LeanTween.scale (Manage.Clock_Round [i], Vector3.one, 0.2f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
					});
					Manage.Clock_Round [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeBurrito;
					if (GameConstan.fastCooking) {
						Manage.Clock_Round [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeBurrito / 2;
					}
					break;
				}
			}
			// Step 2 is set even if every round pan was busy.
			if (TutorialRes2.isTutorial) {
				TutorialRes2.instance.SetStep (2);  
			}
			break;
		case Function.Taco:
			for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
				if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 1) {
					Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 2;
					Manage.Hotdog [i].gameObject.SetActive (true);
					Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.TacoUp + "/taco_0");
					LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, new Vector3 (1.2f, 1.1f, 1f), 0.3f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
						LeanTween.scale (Manage.ListDish_Hotdog [i].gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeInCubic);
					});
					SoundManager.instance.Sound_TapFood ();
					break;
				}
			}
			if (TutorialRes2.isTutorial) {
				TutorialRes2.instance.SetStep (9);  
			}
			break;
		// Only a round pan in state 1 whose DragButton1 reports BurritoComplete takes cheese
		// (state 1 to 2). Round_Pan[i] must carry a DragButton1, or the GetComponent result is
		// null and the check throws. The clock is switched off and on again and given a fixed
		// timer of 3.
		case Function.Cheese:
			for (int i = 0; i < GameSetting.Round_Pan_Num; i++) {
				if (Manage.SetState_Round_Pan ["Meat" + i] == 1 && Manage.Round_Pan [i].GetComponent<DragButton1> ().BurritoComplete == true) {
					Manage.SetState_Round_Pan ["Meat" + i] = 2;
					Manage.Meat [i].gameObject.SetActive (true);
					Manage.Meat [i].GetComponent<Animator> ().enabled = true;
					Manage.Meat [i].GetComponent<Animator> ().SetTrigger ("CookBurrito");
					Manage.Clock_Round [i].SetActive (false);
					Manage.Clock_Round [i].SetActive (true);
					SoundManager.instance.Sound_Cheese ();
					LeanTween.scale (Manage.Clock_Round [i], Vector3.one, 0.2f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
					});
					Manage.Clock_Round [i].GetComponent<TimeCooking1> ()._timeNum = 3f;
					break;
				}
			}
			if (TutorialRes2.isTutorial) {
				TutorialRes2.instance.SetStep (4);  
			}
			break;
		// Same flow as Burrito, on the square pans ("Sausage"+i, 0 to 1); it uses TimeTaco, halved
		// under fastCooking.
		case Function.Meat:
			for (int i = 0; i < GameSetting.Square_Pan_Num; i++) {
				if (Manage.SetState_Square_Pan ["Sausage" + i] == 0) {
					Manage.SetState_Square_Pan ["Sausage" + i] = 1;
					Manage.Sausage [i].gameObject.SetActive (true);
					var smoke = Instantiate (Resources.Load ("cookingSmoke") as GameObject);
					smoke.transform.SetParent (Manage.Sausage [i].transform);
					smoke.transform.localPosition = Vector3.zero;
					smoke.transform.localScale = Vector3.one;
					Manage.Sausage [i].sprite = Resources.Load<Sprite> ("Restaurant2/meat_1");
					Manage.Clock_Square [i].SetActive (true);
					if (!TutorialRes2.isTutorial) {
						Manage.Clock_Square [i].transform.localScale = Vector3.zero;
					}
					LeanTween.scale (Manage.Clock_Square [i], Vector3.one, 0.2f).setEase (LeanTweenType.easeOutBack).setOnComplete (() => {
					});
					SoundManager.instance.Sound_Meat ();
					Manage.Clock_Square [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeTaco;
					if (GameConstan.fastCooking) {
						Manage.Clock_Square [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeTaco / 2;
					}
					break;
				}
			}
			if (TutorialRes2.isTutorial) {
				TutorialRes2.instance.SetStep (11);  
			}
			break;
		// Burrito plates are matched by DragOderFood1.idFood rather than by state: idFood 2
		// becomes 3 (state 4), and idFood 6 becomes -1 (state 5). Only when no burrito plate
		// matched and FoodID2 > 0 are taco plates tried: state 3 to 4 (idFood 8), or state 7 to 5
		// (idFood 9). The first matching plate in index order wins.
		case Function.Salad:
			int saladOnBurrito = 0;
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood == 2) {			
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = 3;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 4;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_3");
					saladOnBurrito = 1;
					SoundManager.instance.Sound_Salad ();
					break;
				} else if (Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood == 6) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = -1;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 5;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_5i");
					saladOnBurrito = 1;
					SoundManager.instance.Sound_Salad ();
					break;
				}
			}
			if (saladOnBurrito == 0 && GameSetting.FoodID2 > 0) {
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 3) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood1> ().idFood = 8;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 4;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.TacoUp + "/taco_2");
						SoundManager.instance.Sound_Salad ();
						break;
					} else if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 7) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood1> ().idFood = 9;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 5;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.TacoUp + "/taco_3");
						SoundManager.instance.Sound_TapFood ();
						break;
					}
				}
			}
			break;
		// Turns a burrito plate in state 2 into state 3 with idFood 2; unlike the other toppings
		// there is no taco fallback.
		case Function.Guacaole:
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 2) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = 2;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 3;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_2");
					SoundManager.instance.Sound_Salad ();
					break;
				}
			}
			if (TutorialRes2.isTutorial) {
				TutorialRes2.instance.SetStep (7);  
			}
			break;
		// A burrito plate in state 5 with idFood -1 goes to state 6 (idFood 5); a plate in state 4
		// goes to state 5 (idFood 4) whatever its idFood. Taco plates in state 5 go to state 6
		// (idFood 10), and this fallback has no FoodID2 check.
		case Function.Chilli:
			if (GameManage.instance.newTutorials.gameObject.activeSelf) {
				GameManage.instance.newTutorials.Dismiss ();
			}
			int chilliOnBurrito = 0;
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 5 && Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood == -1) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = 5;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 6;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_5");
					chilliOnBurrito = 1;
					SoundManager.instance.Sound_TapFood ();
					break;
				} else if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 4) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = 4;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 5;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_4");
					chilliOnBurrito = 1;
					SoundManager.instance.Sound_TapFood ();
					break;
				}
			}
			if (chilliOnBurrito == 0) { 
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 5) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood1> ().idFood = 10;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 6;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.TacoUp + "/taco_4");
						SoundManager.instance.Sound_TapFood ();
						break;
					} 
				}
			}
			break;
		// Trace for one burrito plate after guacamole (state 3, idFood 2): Yorgurt gives state 4,
		// idFood 6; Salad then sees idFood 6 and gives state 5, idFood -1; Chilli then sees state
		// 5 with -1 and gives state 6, idFood 5. With Salad first, state 4 and idFood 3 arrive
		// here and also lead to state 5 with -1.
		case Function.Yorgurt:
			if (GameManage.instance.newTutorials.gameObject.activeSelf) {
				GameManage.instance.newTutorials.Dismiss ();
			}
			int yogurtOnBurrito = 0;
			for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
				if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 4 && Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood == 3) {
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = -1;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 5;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_5i");
					SoundManager.instance.Sound_TapFood ();
					yogurtOnBurrito = 1;
					break;
				} else if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 3) { 
					Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = 6;
					Manage.SetState_ListDish_Bugger ["Bugger" + i] = 4;
					Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_6");
					SoundManager.instance.Sound_TapFood ();
					yogurtOnBurrito = 1;
					break;
				} 
			}
			// Taco plates: state 3 goes to 7 (idFood 11), and state 4 goes to 5 (idFood 9), the
			// same result Salad gives from state 7.
			if (yogurtOnBurrito == 0) { 
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 3) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood1> ().idFood = 11;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 7;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.TacoUp + "/taco_5");
						SoundManager.instance.Sound_TapFood ();
						break;
					} else if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 4) { 
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood1> ().idFood = 9;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 5;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.TacoUp + "/taco_3");
						SoundManager.instance.Sound_TapFood ();
						break;
					} 
				}
			}
			break;
		// Click Pan
		case Function.PanMeat:
			// Serves cooked meat onto the first taco plate in state 2 (to state 3, idFood 7) and
			// frees square pan PanSucsageID. It destroys the smoke child by its clone name, hides
			// the clock and resets the slot to 0. Transform.Find returns null when that child is
			// absent, so .gameObject would throw. If no plate is in state 2, the meat stays and
			// MeatCompletel stays set.
			if (MeatCompletel == true) { 
				for (int i = 0; i < GameSetting.Dish_Hotdog_Num; i++) {
					if (Manage.SetState_ListDish_Hotdog ["Hotdog" + i] == 2) {
						Manage.ListDish_Hotdog [i].GetComponent<DragOderFood1> ().idFood = 7;
						Manage.SetState_ListDish_Hotdog ["Hotdog" + i] = 3;
						Manage.Hotdog [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.TacoUp + "/taco_1");
						MeatCompletel = false;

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
				if (TutorialRes2.isTutorial) {
					TutorialRes2.instance.SetStep (13);  
				}
			} else if (burn == true) {
				GameSetting.Current_Coins -= 3;
                if (GameSetting.Current_Coins <= 0)
					GameSetting.Current_Coins = 0;
                TopBar.instance.updateProcessXP(-3);

                switch (GameSetting.isFinish)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 11:
                        TopBar.instance.txtCoins.text = GameSetting.Current_Coins.ToString() + "/" + GameSetting.STAR1.ToString();
                        break;
                }
                Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
				SoundManager.instance.SoundRecycleBin ();
				SoundManager.instance.Sound_TapFood ();
				// Only the burnSmoke child is destroyed here; the pan's "Meat" child is hidden and
				// the slot reset to 0 so the pan can be refilled.
				Destroy (Manage.Sausage [PanSucsageID].transform.Find ("burnSmoke(Clone)").gameObject); 

				transform.Find ("Meat").gameObject.SetActive (false);

				Manage.SetState_Square_Pan ["Sausage" + PanSucsageID] = 0;
				burn = false;
				isBurnt = false;

				ItemsRecycleBin = true;

				// For these isFinish values, discarding burnt food ends the level through the lose
				// screen.
				if (GameSetting.isFinish == 7 || GameSetting.isFinish == 9 || GameSetting.isFinish == 12 || GameSetting.isFinish == 15) {
					GameLost.errorPlay = true;
					Manage._gameLose.SetActive (true);
				}
			}
			break;
		// Click Pan
		case Function.PanBurrito:
			// Serves the finished round-pan food onto the first burrito plate in state 1 (to state
			// 2, idFood 1). It clears both completion flags and empties round pan PanMeatID the
			// same way PanMeat does.
			if (CheeseComplete == true) { 
				for (int i = 0; i < GameSetting.Dish_Bugger_Num; i++) {
					if (Manage.SetState_ListDish_Bugger ["Bugger" + i] == 1) {
						Manage.SetState_ListDish_Bugger ["Bugger" + i] = 2;
						Manage.Bugger [i].gameObject.SetActive (true);
						Manage.ListDish_Bugger [i].GetComponent<DragOderFood1> ().idFood = 1;
						Manage.Bugger [i].sprite = Resources.Load<Sprite> ("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_1");
						CheeseComplete = false;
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
				if (TutorialRes2.isTutorial) {
					TutorialRes2.instance.SetStep (6);  
				}
			} else if (burn == true) {
				
				Manage.RecycleBin.GetComponent<Animator> ().SetTrigger ("Open");
				SoundManager.instance.SoundRecycleBin ();
				SoundManager.instance.Sound_TapFood ();
				Destroy (Manage.Meat [PanMeatID].transform.Find ("burnSmoke(Clone)").gameObject); 
				GameSetting.Current_Coins -= 3;
				
                if (GameSetting.Current_Coins <= 0)
					GameSetting.Current_Coins = 0;
                TopBar.instance.updateProcessXP(-3);

                switch (GameSetting.isFinish)
                {
                    case 1:
                    case 2:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 11:
                        TopBar.instance.txtCoins.text = GameSetting.Current_Coins.ToString() + "/" + GameSetting.STAR1.ToString();
                        break;
                }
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
	/// Only the Coke item reacts. CokeUp 1 shows Soda and one clock, 2 starts two ClockCokeUp1
	/// clocks, and 3 starts three ClockCokeUp2 clocks; any other level starts none. Those arrays
	/// need at least two and three entries. The timer is TimeSoda, halved with float division under
	/// fastCooking, e.g. 5 becomes 2.5.
	/// </summary>
	void CokeUpgrade () {
		if (FoodID == Function.Coke) {
			switch (GameSetting.CokeUp) {
			case 1:
				Manage.Soda.SetActive (true);
				Manage.ClockCoke.SetActive (true);
				Manage.ClockCoke.GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeSoda;
				if (GameConstan.fastCooking) {
					Manage.ClockCoke.GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeSoda / 2f;
				}
				break;
			case 2:
				for (int i = 0; i < 2; i++) {
					Manage.ClockCokeUp1 [i].SetActive (true);
					Manage.ClockCokeUp1 [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeSoda;
					if (GameConstan.fastCooking) {
						Manage.ClockCokeUp1 [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeSoda / 2f;
					}
				}
				break;
			case 3:
				for (int i = 0; i < 3; i++) {
					Manage.ClockCokeUp2 [i].SetActive (true);
					Manage.ClockCokeUp2 [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeSoda;
					if (GameConstan.fastCooking) {
						Manage.ClockCokeUp2 [i].GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeSoda / 2f;
					}
				}
				break;
			}
		} 
	}
	/// <summary>
	/// Marks the machine busy so later taps are refused until "Machine" returns to 0. It then shows
	/// the clock and enables the "Machine/cookingSmoke" object found under the clock's parent. The
	/// timer is TimeMachineNacho, halved under fastCooking; callers check the machine is idle
	/// first.
	/// </summary>
	void ClickPotato () {
		Manage.StateMachine ["Machine"] = 1;
		Manage.ClockMachine.SetActive (true);
		Manage.ClockMachine.transform.parent.Find ("Machine/cookingSmoke").gameObject.SetActive (true);
		Manage.ClockMachine.GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeMachineNacho;
		if (GameConstan.fastCooking) {
			Manage.ClockMachine.GetComponent<TimeCooking1> ()._timeNum = GameSetting.TimeMachineNacho / 2;
		}
	}
	/// <summary>
	/// Empty body, so leaving the item has no effect; it only fulfils IPointerExitHandler.
	/// </summary>
	public void OnPointerExit (PointerEventData eventData) {
	}
}
