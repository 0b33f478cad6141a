// Restaurant 1 (scene 3, levels 1-30): burgers, hotdogs, fries and coke in the shared restaurant
// layout, with the first restaurant's tutorial panels and what their steps find in them.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	static partial void RegisterRestaurant1 () {
		Host.RegisterScene (3, "Restaurant1", () => Restaurant (new Kitchen {
			Button = typeof (DragButton), Dish = typeof (DragOderFood), Clock = typeof (TimeCooking), Tutorial = typeof (TutorialController),
			RoundPan = "PanMeat", RoundFood = "Meat", SquarePan = "PanSausage", SquareFood = "Sausage",
			RoundDish = "BurgerOrder", RoundDishFood = "Burger", SquareDish = "HotdogOrder", SquareDishFood = "Hotdog",
			// No new-ingredient animation here, so no FoodManage2 (Taco null).
			Fried = "Fried", Machine = "Machine", Taco = null,
			Stations = new[] { "Burger", "Hotdog", "Meat", "Sausage", "Tomato", "Lettuce", "Cheese", "Chetkup", "Coke", "Machine" },
			NewMaterial = new string[0], Steps = 26, Parts = Restaurant1Parts
		}));
	}

	/// <summary>
	/// The cruise background and table, the coke glasses (the first with its soda art by rank, Soda)
	/// and their clocks as the Coke station fills them, and the tutorial's panels: the copies its
	/// steps show (a pan, a burger dish, a glass, a burnt pan), the hand over the first coin, and
	/// each panel's buttons.
	/// </summary>
	static void Restaurant1Parts (Kitchen k, GameManage manage, GameObject[] panels) {
		GameObject canvas = manage.transform.parent.gameObject;
		manage.backgroundCruise = Add<Image> ("BackgroundCruise", canvas).gameObject;
		manage.tableCruise = Add<Image> ("TableCruise", canvas).gameObject;
		manage.Soda = manage.Coke1.transform.Find ("Glass").gameObject;
		manage.Soda.AddComponent<Soda> ();
		manage.ClockCoke = manage.Coke1.transform.Find ("Clock").gameObject;
		manage.ClockCokeUp1 = new GameObject[2];
		manage.ClockCokeUp2 = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			if (i < 2)
				manage.ClockCokeUp1 [i] = manage.Coke2.transform.GetChild (i).Find ("Clock").gameObject;
			manage.ClockCokeUp2 [i] = manage.Coke3.transform.GetChild (i).Find ("Clock").gameObject;
		}

		TutorialController tutorial = panels [0].transform.parent.GetComponent<TutorialController> ();
		tutorial.btnPanT1 = manage.Round_Pan [0];
		tutorial.btnDish1 = manage.ListDish_Bugger [0];
		tutorial.Coke = manage.Coke1;
		Obj ("btnPanT1", panels [2]);
		Dish (k.Dish, panels [4], "btnDish1", k.RoundDish, k.RoundDishFood, "PanMeatID", 0).gameObject.SetActive (true);
		tutorial.handB5 = Obj ("handB5", panels [5], false);
		Glass (k.Dish, k.Clock, panels [7], "Coke", true);
		Button ("Next", panels [8], tutorial, "SetStep", 9);
		Button ("Next", panels [10], tutorial, "SetStep", 11);
		TutorialOff (panels [10], "Skip", 12);
		Component burnt = Station (k.Button, k.RoundPan, panels [11], "btnPanT1");
		Obj ("burnSmoke(Clone)", Add<Image> (k.RoundFood, burnt.gameObject).gameObject);
		Dish (k.Dish, panels [12], "btnDish1", k.RoundDish, k.RoundDishFood, "PanMeatID", 0).gameObject.SetActive (true);
		Button ("OK", panels [13], tutorial, "FinishTutorial", "TutorialDay2");
		// Level 2's tutorial can be skipped on its first panel; the one-panel tutorials of levels
		// 3-15 close on their button, through TutorialOff for those it has a key for.
		for (int step = 14; step <= 19; step++)
			TutorialOff (panels [step], "OK", step - 1);
		string[] others = { "TutorialHotdog", "TutorialKetchup", "TutorialTomato", "TutorialFry", "TutorialLecture", "TutorialCheese" };
		for (int i = 0; i < others.Length; i++)
			Button ("OK", panels [20 + i], tutorial, "FinishTutorial", others [i]);
	}

	/// <summary>A button that ends the panel's tutorial by its TutorialOff step.</summary>
	static void TutorialOff (GameObject panel, string name, int step) {
		panel.AddComponent<TutorialOff> ().step = step;
		Button (name, panel, panel, "SendMessage", "OffTutorial");
	}
}
