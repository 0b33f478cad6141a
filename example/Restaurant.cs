// The restaurant scenes (3, 6, 7) and the prefabs they instantiate: customers, order banners,
// flying dishes, coins, smoke and effects. One layout serves the three restaurants; each names its
// station, dish and clock scripts and the stations it has.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// The names a restaurant's scripts use: its station, dish, clock and tutorial scripts, the
	/// pans' and dishes' functions and the children they find, and its stations.
	/// </summary>
	public class Kitchen
	{
		/// <summary>
		/// Each type is added with AddComponent and its nested enums are parsed by name. Button
		/// must declare a public nested Function enum, Dish a public nested ListFood enum, and
		/// Clock a public _foodOption enum field, or the Enum.Parse calls below fail.
		/// </summary>
		public Type Button, Dish, Clock, Tutorial;
		/// <summary>
		/// The pan names are parsed into the Button type's Function enum and the food names into
		/// the clock's _foodOption, so each must be a member name there. RoundFood and SquareFood
		/// are also the names of the pan's food child, which DragButton2 finds with
		/// transform.Find("Burrito") and transform.Find("Meat").
		/// </summary>
		public string RoundPan = "PanBurrito", RoundFood = "Burrito", SquarePan = "PanMeat", SquareFood = "Meat";
		/// <summary>
		/// The dish names are parsed into the Dish type's ListFood enum. The DishFood names are
		/// both the child image each dish gets and the name Restaurant finds to fill manage.Bugger
		/// and manage.Hotdog.
		/// </summary>
		public string RoundDish = "BurritoOrder", RoundDishFood = "Burrito", SquareDish = "TacoOrder", SquareDishFood = "Taco";
		/// <summary>
		/// Machine is compared with each entry of Stations to pick the one that gets the machine
		/// clock and smoke. Taco and Meat are found among the kitchen's children, so they must also
		/// be listed in Stations; a null Taco skips FoodManage2.
		/// </summary>
		public string Fried = "Nacho", Machine = "MachineNacho", Taco = "Taco", Meat = "Meat";
		/// <summary>
		/// Each entry becomes a kitchen child of that name, with FoodID parsed from the same
		/// string.
		/// </summary>
		public string[] Stations = { "Dish", "Burrito", "Taco", "Cheese", "Meat", "Salad", "Guacaole", "Chilli", "Yorgurt", "Soda", "MachineNacho", "Nacho" };
		/// <summary>
		/// Every name here is looked up among the kitchen's children after the stations exist, so
		/// each must also appear in Stations. Restaurant3 passes an empty array.
		/// </summary>
		public string[] NewMaterial = { "Taco", "Nacho", "Guacaole", "Chilli", "Yorgurt" };
		// How many tutorial panels, and what the restaurant adds before the filler runs (what its
		// tutorial steps find in their panels ...).
		public int Steps = 16;
		/// <summary>
		/// Runs last in Restaurant, after the tutorial panels exist and before Fill(canvas). It
		/// receives those panels so it can drop dishes into particular steps.
		/// </summary>
		public Action<Kitchen, GameManage, GameObject[]> Parts = ServingCopies;
	}

	static partial void RegisterRestaurant1 ();

	static partial void RegisterRestaurants () {
		// Only the four types differ from the Kitchen defaults, so restaurant 2 keeps Steps 16 and
		// all five NewMaterial names.
		Host.RegisterScene (6, "Restaurant2", () => Restaurant (new Kitchen { Button = typeof (DragButton1), Dish = typeof (DragOderFood1), Clock = typeof (TimeCooking1), Tutorial = typeof (TutorialRes2) }));
		Host.RegisterScene (7, "Restaurant3", () => Restaurant (new Kitchen { Button = typeof (DragButton2), Dish = typeof (DragOderFood2), Clock = typeof (TimeCooking2), Tutorial = typeof (TutorialRes3), NewMaterial = new string[0] }));
		RegisterRestaurant1 ();
		// Three folders times 18 foods gives 54 prefab paths, all built by the same OrderBanner.
		foreach (string order in new[] { "Order", "Order2", "Order3" })
			for (int n = 1; n <= 18; n++)
				Host.RegisterPrefab (order + "/Food" + n, OrderBanner);
		foreach (string effect in new[] { "OrderEffect", "OrderEffect2", "OrderEffect3" })
			for (int n = 1; n <= 18; n++) {
				// The lambda runs later, and a for loop variable is shared across iterations.
				// Without this copy, every effect would read n after the loop ended, which is 19.
				int id = n;
				Host.RegisterPrefab (effect + "/Food" + n, () => {
					// For example, "OrderEffect2/Food5" builds an object named Food5 whose idFood
					// is 5.
					MoveOrder move = Add<MoveOrder> ("Food" + id);
					move.gameObject.AddComponent<Image> ();
					move.idFood = id;
					return move.gameObject;
				});
			}
		foreach (string plain in new[] { "cookingSmoke", "burnSmoke", "StarPartical", "Prefab/Congratualation" })
			Host.RegisterPrefab (plain, () => Obj (plain.Substring (plain.IndexOf ('/') + 1)));
		Host.RegisterPrefab ("Prefab/Bonus", () => Filled (Add<BonusController> ("Bonus")));
		Host.RegisterPrefab ("Prefab/Combo", () => Filled (Add<ComboController> ("Combo")));
		Host.RegisterPrefab ("Prefab/Rating", () => {
			RatingManager rating = Add<RatingManager> ("Rating");
			Button ("Rate", rating.gameObject, rating, "SendRate");
			Button ("Close", rating.gameObject, rating, "closeRate");
			return Filled (rating);
		});
		Host.RegisterPrefab ("Prefab/Expressions", () => Filled (Add<ExpressionsController> ("Expressions")));
	}

	/// <summary>
	/// Fill runs on the script's object only after the caller has set its explicit fields.
	/// </summary>
	static GameObject Filled (Component script) {
		Fill (script.gameObject);
		return script.gameObject;
	}

	static GameObject OrderBanner () {
		MenuOrder menu = Add<MenuOrder> ("Order");
		// Three slots, Food0 to Food2, to match the three-element idFood arrays of customers and
		// order spots.
		menu.listFood = new Image[3];
		for (int i = 0; i < 3; i++)
			menu.listFood [i] = Add<Image> ("Food" + i, menu.gameObject);
		return menu.gameObject;
	}

	static GameObject Customer (int n) {
		// n runs from 1 to 8, once for each entry of manage.Player.
		GameObject go = Obj ("Customer" + n);
		go.tag = "Player";
		go.AddComponent<Animator> ();
		PlayerController player = go.AddComponent<PlayerController> ();
		player.characterSound = go.AddComponent<AudioSource> ();
		player.idFood = new int[3];
		CountTimeOrder count = Add<CountTimeOrder> ("Banner", go, false);
		player._OrderBanner = count.gameObject;
		// The banner's Menu child is stored as MenuOrder, and listMenuOrder starts empty.
		Set (player, "MenuOrder", Obj ("Menu", count.gameObject).transform);
		Set (player, "listMenuOrder", new GameObject[0]);
		Fill (go);
		return go;
	}

	/// <summary>A clock: its three dial images, the image of what it cooks, and its sound.</summary>
	static Component Clock (Type type, GameObject parent, string option, int id, Image img, string name = "Clock") {
		GameObject go = Obj (name, parent, false);
		Component clock = go.AddComponent (type);
		// The enum type comes from the clock's own _foodOption field, so one builder serves both
		// TimeCooking1 and TimeCooking2. The option must name a member, for example "Burrito",
		// "MachineNacho" or "Coke".
		Set (clock, "_foodOption", Enum.Parse (clock.GetType ().GetField ("_foodOption").FieldType, option));
		// GetField finds only public fields, so idClock is set just when the clock type declares
		// it.
		if (clock.GetType ().GetField ("idClock") != null)
			Set (clock, "idClock", id);
		Set (clock, "img", img);
		Set (clock, "audio", go.AddComponent<AudioSource> ());
		foreach (string dial in new[] { "imgClock", "imgClockEmpty", "imgClockFull" })
			Set (clock, dial, Add<Image> (dial, go));
		return clock;
	}

	/// <summary>
	/// The object's name defaults to the function. Pans pass names such as RoundPan0 so that three
	/// objects can share one function.
	/// </summary>
	static Component Station (Type type, string function, GameObject parent, string name = null) {
		GameObject go = Obj (name ?? function, parent);
		go.AddComponent<Image> ();
		Component button = go.AddComponent (type);
		// For example, function "PanBurrito" on DragButton2 gives FoodID = Function.PanBurrito.
		Set (button, "FoodID", Enum.Parse (type.GetNestedType ("Function"), function));
		return button;
	}

	/// <summary>
	/// idField names the int field that receives id: PanMeatID for round dishes, PanSucsageID for
	/// square ones, and idFood for fried slots and glasses.
	/// </summary>
	static Component Dish (Type type, GameObject parent, string name, string order, string content, string idField, int id) {
		GameObject go = Obj (name, parent, false);
		go.AddComponent<Image> ();
		Component dish = go.AddComponent (type);
		Set (dish, "_listFoodOrder", Enum.Parse (type.GetNestedType ("ListFood"), order));
		Set (dish, idField, id);
		if (content != null)
			Add<Image> (content, go, false);
		return dish;
	}

	/// <summary>A drink glass: the glass image and the clock that refills it.</summary>
	static GameObject Glass (Type dishType, Type clockType, GameObject parent, string name, bool active) {
		// "Coke" is parsed both into the dish's ListFood and into the clock's _foodOption.
		GameObject go = Dish (dishType, parent, name, "Coke", null, "idFood", 0).gameObject;
		go.SetActive (active);
		Image glass = Add<Image> ("Glass", go);
		Clock (clockType, go, "Coke", 0, glass);
		return go;
	}

	/// <summary>
	/// A restaurant: GameManage (tagged GameController, its first ten children the fireworks the
	/// loading screen turns off), the street with two spawn points and four order spots each with
	/// its coin, three of each pan and dish, the stations, the fryer slots, the drinks, the top bar,
	/// the popups, the music and the tutorial.
	/// </summary>
	static void Restaurant (Kitchen k) {
		Type button = k.Button, dish = k.Dish, clock = k.Clock;
		GameObject canvas = Obj ("Canvas");
		// Everything built below is a descendant of this canvas, so it all takes this scale.
		canvas.transform.localScale = new Vector3 (0.005f, 0.005f, 1);
		GameObject manageGo = Obj ("GameManage", canvas);
		manageGo.tag = "GameController";
		GameManage manage = manageGo.AddComponent<GameManage> ();
		manage.ListFireWork = Objs ("Firework", 10, manageGo, false);

		TopBar top = Add<TopBar> ("TopBar", canvas);
		GameObject street = manage.Background = Obj ("Background", canvas);
		street.AddComponent<Image> ();
		manage.Spawnpoints = new[] { Obj ("Spawn0", street).At (-700, 0).transform, Obj ("Spawn1", street).At (700, 0).transform };
		manage.ListOrders = new GameObject[4];
		manage.coins = new GameObject[4];
		// One star effect prefab is made here and shared by all four coins.
		GameObject starEffect = Host.MakePrefab (() => {
			GameObject root = Obj ("StarEffect");
			Add<StarEffect> ("Star", root);
			return root;
		});
		// Index i lines up spot.OrderID, coin.id, manage.coins[i] and manage.ListOrders[i]. The
		// first argument runs -300, -100, 100 and 300.
		for (int i = 0; i < 4; i++) {
			ListOrder spot = Add<ListOrder> ("Order" + i, street);
			spot.gameObject.At (-300 + 200 * i, 0);
			spot.OrderID = i;
			spot.idFood = new int[3];
			CoinsEffect coin = Add<CoinsEffect> ("Coin", spot.gameObject, false);
			coin.gameObject.AddComponent<Image> ();
			coin.id = i;
			coin.StarEffect = starEffect;
			coin.Topbar = top.gameObject;
			spot.Coins = manage.coins [i] = coin.gameObject;
			manage.ListOrders [i] = spot.gameObject;
		}
		manage.Player = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			// n is copied because the lambda runs later, when i would already be 8. The prefabs
			// build Customer1 to Customer8.
			int n = i + 1;
			manage.Player [i] = Host.MakePrefab (() => Customer (n));
		}

		GameObject kitchen = Obj ("Kitchen", canvas);
		// These arrays are parallel: index i ties a pan, its clock, its food image and the
		// matching dishes together.
		manage.Round_Pan = new GameObject[3];
		manage.Clock_Round = new GameObject[3];
		manage.Meat = new Image[3];
		manage.Square_Pan = new GameObject[3];
		manage.Clock_Square = new GameObject[3];
		manage.Sausage = new Image[3];
		manage.ListDish_Bugger = new GameObject[3];
		manage.Bugger = new Image[3];
		manage.ListDish_Hotdog = new GameObject[3];
		manage.Hotdog = new Image[3];
		manage.Fried = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			Component pan = Station (button, k.RoundPan, kitchen, "RoundPan" + i);
			pan.gameObject.SetActive (false);
			// DragButton2 uses PanMeatID to index Meat, Clock_Round and the "Meat"+i state of its
			// own pan.
			Set (pan, "PanMeatID", i);
			manage.Round_Pan [i] = pan.gameObject;
			manage.Meat [i] = Add<Image> (k.RoundFood, pan.gameObject, false);
			// Only the round food gets an Animator, because DragButton2's Cheese case triggers
			// "CookBurrito" on it.
			manage.Meat [i].gameObject.AddComponent<Animator> ();
			manage.Clock_Round [i] = Clock (clock, pan.gameObject, k.RoundFood, i, manage.Meat [i]).gameObject;

			pan = Station (button, k.SquarePan, kitchen, "SquarePan" + i);
			pan.gameObject.SetActive (false);
			Set (pan, "PanSucsageID", i);
			manage.Square_Pan [i] = pan.gameObject;
			manage.Sausage [i] = Add<Image> (k.SquareFood, pan.gameObject, false);
			manage.Clock_Square [i] = Clock (clock, pan.gameObject, k.SquareFood, i, manage.Sausage [i]).gameObject;

			// For example, "DishBurrito0" gets a child named Burrito. The next line finds that
			// child to store its Image.
			manage.ListDish_Bugger [i] = Dish (dish, kitchen, "Dish" + k.RoundDishFood + i, k.RoundDish, k.RoundDishFood, "PanMeatID", i).gameObject;
			manage.Bugger [i] = manage.ListDish_Bugger [i].transform.Find (k.RoundDishFood).GetComponent<Image> ();
			manage.ListDish_Hotdog [i] = Dish (dish, kitchen, "Dish" + k.SquareDishFood + i, k.SquareDish, k.SquareDishFood, "PanSucsageID", i).gameObject;
			manage.Hotdog [i] = manage.ListDish_Hotdog [i].transform.Find (k.SquareDishFood).GetComponent<Image> ();

			// Fried0 to Fried2 keep idFood 0 and carry their slot number in Fried.index.
			Component fried = Dish (dish, kitchen, "Fried" + i, k.Fried, null, "idFood", 0);
			fried.gameObject.AddComponent<Fried> ().index = i;
			manage.Fried [i] = fried.gameObject;
		}
		foreach (string station in k.Stations) {
			Component s = Station (button, station, kitchen);
			if (station == k.Machine) {
				// This Machine/cookingSmoke child is the path ClickPotato finds under the machine
				// clock's parent, which is this station.
				Obj ("cookingSmoke", Obj ("Machine", s.gameObject), false);
				manage.ClockMachine = Clock (clock, s.gameObject, k.Machine, 0, s.GetComponent<Image> (), "ClockMachine").gameObject;
			}
		}
		// This must follow the stations loop, because Find only sees children that already exist.
		if (k.Taco != null) {
			FoodManage2 food = kitchen.AddComponent<FoodManage2> ();
			food.taco = kitchen.transform.Find (k.Taco).gameObject;
			food.meat = kitchen.transform.Find (k.Meat).gameObject;
		}
		foreach (string name in k.NewMaterial)
			kitchen.transform.Find (name).gameObject.AddComponent<AnimationNewMaterial2> ();
		// Coke1 is one hidden glass. Coke2 holds Coke0 and Coke1 (i < 2 stops at two), and Coke3
		// holds Coke0 to Coke2; the containers are hidden but their glasses are active.
		manage.Coke1 = Glass (dish, clock, kitchen, "Coke1", false);
		manage.Coke2 = Obj ("Coke2", kitchen, false);
		manage.Coke3 = Obj ("Coke3", kitchen, false);
		for (int i = 0; i < 3; i++) {
			if (i < 2)
				Glass (dish, clock, manage.Coke2, "Coke" + i, true);
			Glass (dish, clock, manage.Coke3, "Coke" + i, true);
		}
		manage.RecycleBin = Obj ("RecycleBin", kitchen);
		// DragButton2 fires the "Open" trigger on this Animator when burnt food is thrown away.
		manage.RecycleBin.AddComponent<Animator> ();

		// The popups, closed until the game raises them.
		manage._gameWin = Add<GameWin> ("Win", canvas, false).gameObject;
		manage._gameWin.AddComponent<AudioSource> ();
		Button ("Next", manage._gameWin, manage, "GameWin");
		GameLost lost = Add<GameLost> ("Lose", canvas, false);
		Button ("Map", lost.gameObject, lost, "BackToMap");
		manage._gameLose = lost.gameObject;
		manage.gemPopup = Obj ("GemPopup", canvas, false);
		// These must come after _gameLose and gemPopup are set, because BuyMore copies both into
		// the popup.
		manage._CusBuy = BuyMore ("CusBuy", canvas, manage, "NeedCusbuy");
		manage._CusBuyTime = BuyMore ("CusBuyTime", canvas, manage, "NeedTimeBuy");
		manage.popupPause = Obj ("Pause", canvas, false);
		Button ("ButtonSound", manage.popupPause, manage, "toggleMusic");
		// Resume gets two listeners: one hides the pause popup, the other calls ResumeGame.
		Button ("Resume", manage.popupPause, manage.popupPause, "SetActive", false).GetComponent<Button> ().onClick.AddPersistentListener (manage, "ResumeGame");
		Button ("PauseButton", canvas, manage, "PauseGame");
		IAPManagerStarterPack pack = Add<IAPManagerStarterPack> ("PopupStarterPack", canvas, false);
		manage.PopupStarterPack = pack.gameObject;
		Button ("Buy", pack.gameObject, pack, "buyIAPs");
		Button ("Close", pack.gameObject, pack.gameObject, "SetActive", false);
		// Each popup is stored in the GameManage field named like it, hidden.
		foreach (string popup in new[] { "goldPopup", "_gameMission", "closed", "panelPopUp" })
			Set (manage, popup, Obj (popup, canvas, false));
		BackgroudMusic music = Add<BackgroudMusic> ("BackgroundMusic", canvas);
		music.audio = music.gameObject.AddComponent<AudioSource> ();
		manage.backgroundMusic = music.gameObject;
		manage.newTutorials = Add<NewTutorials> ("NewTutorials", canvas);
		// Each panel is a child whose click calls Dismiss, stored in the field of the same name.
		// The fields must be set before the next loop reads them to hide the panels.
		foreach (string panel in new[] { "tortelliniTutorial", "ketchupTutorial", "oliveTutorial" })
			Set (manage.newTutorials, panel, Button (panel, manage.newTutorials.gameObject, manage.newTutorials, "Dismiss"));
		foreach (GameObject panel in new[] { manage.newTutorials.tortelliniTutorial, manage.newTutorials.ketchupTutorial, manage.newTutorials.oliveTutorial })
			panel.SetActive (false);
		// Tutorial builds the panels first so that Parts can add to them. Fill runs on the whole
		// canvas last.
		k.Parts (k, manage, Tutorial (k, canvas));
		Fill (canvas);
	}

	/// <summary>The buy-more-customers or buy-more-time popup: pay gems, or give up.</summary>
	static GameObject BuyMore (string name, GameObject canvas, GameManage manage, string buy) {
		NeedBuyCus need = Add<NeedBuyCus> (name, canvas, false);
		need.gemPopup = manage.gemPopup;
		// GameLost is copied from manage, so _gameLose has to exist before this call.
		Set (need, "GameLost", manage._gameLose);
		Button ("Buy", need.gameObject, manage, buy);
		Button ("Quit", need.gameObject, need, "Quit");
		return need.gameObject;
	}

	/// <summary>
	/// The restaurant's tutorial: one panel a step, each with its text and pointing hand.
	/// </summary>
	static GameObject[] Tutorial (Kitchen k, GameObject canvas) {
		// The object is named after the tutorial type, for example TutorialRes2.
		GameObject go = Obj (k.Tutorial.Name, canvas);
		Component tutorial = go.AddComponent (k.Tutorial);
		// k.Steps hidden panels. Each has Image/Text for its words and hand/Image, hidden, for the
		// pointer.
		GameObject[] panels = Objs ("Step", k.Steps, go, false);
		foreach (GameObject panel in panels) {
			Add<Text> ("Text", Obj ("Image", panel));
			Obj ("Image", Obj ("hand", panel), false);
		}
		Set (tutorial, "Tutorial", panels);
		Set (tutorial, "starAnim", Host.MakePrefab (() => Obj ("starAnim")));
		return panels;
	}

	/// <summary>Restaurants 2 and 3: their serving steps carry the dish the player taps ("btnDish1", "btnDish2").</summary>
	static void ServingCopies (Kitchen k, GameManage manage, GameObject[] panels) {
		// Indexing panels[7] and panels[13] needs Steps of at least 14; the default is 16. Both
		// dishes take id 0 and are shown.
		Dish (k.Dish, panels [7], "btnDish1", k.RoundDish, k.RoundDishFood, "PanMeatID", 0).gameObject.SetActive (true);
		Dish (k.Dish, panels [13], "btnDish2", k.SquareDish, k.SquareDishFood, "PanSucsageID", 0).gameObject.SetActive (true);
	}
}
