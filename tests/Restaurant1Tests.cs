/*
 * Plays restaurant 1 levels by tapping kitchen stations and reading the idFood code that each
 * dish's DragOderFood holds, which tells what the dish carries (0 is empty). The tests cover the
 * tutorials, the order in which toppings are accepted, the fryer and coke machine, burning, and
 * the coin cost or lost level that binning brings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Restaurant1Tests
{
	const string Kitchen = "Canvas/Kitchen/", Tutorial = "Canvas/TutorialController/";

	/// <summary>
	/// Reads the code of what the named dish holds; a dish that has been emptied reads 0.
	/// </summary>
	static int Id (string dish) {
		return World.Find (Kitchen + dish).GetComponent<DragOderFood> ().idFood;
	}

	[Fact]
	public void TheFirstDayTutorialPlaysToItsEndAndIsNotShownAgain () {
		World.Play (1);
		Assert.True (World.Find (Tutorial + "Step0").activeSelf);
		// The 8 s wait lets the meat cook before the pan tap moves it onto the bun, which is
		// expected to bring the tutorial to step 4.
		World.Run ("tap " + Kitchen + "Burger", "tap " + Kitchen + "Meat", "wait 8", "tap " + Kitchen + "RoundPan0", "wait 3");
		Assert.Equal (4, TutorialController.CurrentStep);
		World.Run ("tap " + Tutorial + "Step4/btnDish1", "wait 6");
		Assert.True (World.Find (Tutorial + "Step5/handB5").activeSelf);
		World.Run ("tap Canvas/Background/Order0/Coin", "wait 12");
		Assert.Equal (7, TutorialController.CurrentStep);
		// The Coke1 glass stays hidden until step 7 has its coke tapped.
		Assert.False (World.Find (Kitchen + "Coke1").activeSelf);
		World.Run ("tap " + Tutorial + "Step7/Coke", "tap " + Tutorial + "Step8/Next", "wait 15");
		Assert.False (TutorialController.isTutorial);
		Assert.False (World.Find ("Canvas/TutorialController").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialDay1"));
		// The burger and the coke are paid, with the tip of each coin.
		Assert.True (GameSetting.Current_Coins > GameSetting.PriceBurger + GameSetting.PriceMeat + GameSetting.PriceSoda);

		// Reloading the scene after TutorialDay1 has been saved must not start the tutorial again.
		World.Run ("scene 3", "wait 1");
		Assert.False (TutorialController.isTutorial);
		Assert.False (World.Find ("Canvas/TutorialController").activeSelf);
	}

	[Fact]
	public void ALaterTutorialShowsOnItsLevelAndHoldsCustomersUntilItIsEnded () {
		World.Play (4, "TutorialDay1");
		World.Run ("wait 15");
		Assert.True (World.Find (Tutorial + "Step14").activeSelf);
		// While step 14 is shown, no customer exists and the level clock stays at 90; after OK,
		// customers appear and the clock runs down.
		Assert.Empty (Object.FindObjectsOfType<PlayerController> ());
		Assert.Equal (90, GameSetting.TIME_LEVEL);
		World.Run ("tap " + Tutorial + "Step14/OK", "wait 10");
		Assert.False (TutorialController.isTutorial);
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialTimer"));
		Assert.NotEmpty (Object.FindObjectsOfType<PlayerController> ());
		Assert.True (GameSetting.TIME_LEVEL < 90);
	}

	[Fact]
	public void ToppingsGrowABurgerInTheirOrderAndKetchupGoesOnAHotdogOnlyAfterACheeseBurger () {
		World.Play (14);
		// Bun with meat and hotdog with sausage cook within 7.2 s; the pan taps then put them on
		// their dishes as codes 1 and 6.
		World.Run ("tap " + Kitchen + "Burger", "tap " + Kitchen + "Meat", "tap " + Kitchen + "Hotdog", "tap " + Kitchen + "Sausage", "wait 7.2");
		World.Run ("tap " + Kitchen + "RoundPan0", "tap " + Kitchen + "SquarePan0");
		Assert.Equal (1, Id ("DishBurger0"));
		Assert.Equal (6, Id ("DishHotdog0"));
		// Lettuce and cheese tapped before tomato are refused (code stays 1); tomato, lettuce,
		// cheese in turn raise it to 4 and ketchup to 5.
		World.Run ("tap " + Kitchen + "Lettuce", "tap " + Kitchen + "Cheese");
		Assert.Equal (1, Id ("DishBurger0"));
		World.Run ("tap " + Kitchen + "Tomato", "tap " + Kitchen + "Lettuce", "tap " + Kitchen + "Cheese");
		Assert.Equal (4, Id ("DishBurger0"));
		World.Run ("tap " + Kitchen + "Chetkup");
		Assert.Equal (5, Id ("DishBurger0"));
		Assert.Equal (6, Id ("DishHotdog0"));
		Assert.Equal ("Upgrade/Up1/burger6", World.Find (Kitchen + "DishBurger0/Burger").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		// The second ketchup tap goes to the hotdog (6 to 7), only after the burger has taken the
		// first.
		World.Run ("tap " + Kitchen + "Chetkup");
		Assert.Equal (7, Id ("DishHotdog0"));
	}

	[Fact]
	public void TheFryerFillsItsSlotAndTheCokeMachineItsGlass () {
		World.Play (14);
		// Two Machine taps are expected to fill the first fryer slot (code 9) and a coke glass
		// (code 8), leaving Fried1 hidden.
		World.Run ("tap " + Kitchen + "Machine", "tap " + Kitchen + "Machine", "wait 7.2");
		Assert.Equal (9, Id ("Fried0"));
		Assert.Equal (8, Id ("Coke1"));
		Assert.False (World.Find (Kitchen + "Fried1").activeSelf);
	}

	[Fact]
	public void CookedFoodBurnsAndBinningItCostsThreeCoinsAndADoubleTapBinsAnUnwantedDish () {
		World.Play (2, "TutorialDay1", "TutorialDay2");
		// 14.5 s outlasts the cooking time, so the meat burns and smoke is spawned on the pan.
		World.Run ("tap " + Kitchen + "Meat", "wait 14.5");
		DragButton pan = World.Find (Kitchen + "RoundPan0").GetComponent<DragButton> ();
		Assert.True (pan.burn);
		Assert.True (DragButton.isBurnt);
		Assert.NotNull (World.Find (Kitchen + "RoundPan0/Meat/burnSmoke(Clone)"));
		// From 10 coins, binning the burnt meat must leave 7: a cost of 3, with no lost level on
		// this level.
		GameSetting.Current_Coins = 10;
		World.Run ("tap " + Kitchen + "RoundPan0", "wait 0.1");
		Assert.Equal (7, GameSetting.Current_Coins);
		Assert.True (DragButton.ItemsRecycleBin);
		Assert.False (pan.burn);
		Assert.Null (World.Find (Kitchen + "RoundPan0/Meat/burnSmoke(Clone)"));
		Assert.False (World.Find ("Canvas/Lose").activeSelf);

		// Level 2 orders plain burgers and coke only: nobody waits for one with tomato.
		World.Run ("tap " + Kitchen + "Burger", "tap " + Kitchen + "Meat", "wait 7.2", "tap " + Kitchen + "RoundPan0", "tap " + Kitchen + "Tomato");
		Assert.Equal (2, Id ("DishBurger0"));
		World.Run ("tap " + Kitchen + "DishBurger0", "tap " + Kitchen + "DishBurger0");
		Assert.Equal (0, Id ("DishBurger0"));
		Assert.False (World.Find (Kitchen + "DishBurger0/Burger").activeSelf);
		Assert.Equal ("Open", GameManage.instance.RecycleBin.GetComponent<Animator> ().LastTrigger);
	}

	[Fact]
	public void ABurnLosesOnBurnGoalsAndBinningLosesOnBinGoals () {
		// Level 29 is expected to be lost on the burn itself, while level 20 is lost only once the
		// burnt meat is binned.
		World.Play (29);
		World.Run ("tap " + Kitchen + "Meat", "wait 14.5");
		Assert.True (World.Find ("Canvas/Lose").activeSelf);
		Assert.True (GameLost.errorPlay);

		World.Play (20);
		World.Run ("tap " + Kitchen + "Meat", "wait 14.5");
		Assert.False (World.Find ("Canvas/Lose").activeSelf);
		World.Run ("tap " + Kitchen + "RoundPan0", "wait 0.1");
		Assert.True (World.Find ("Canvas/Lose").activeSelf);
	}
}
