/*
 * Plays restaurant 3 levels, where the dish is a DragOderFood2 bowl and pans are DragButton2,
 * checking its tutorial, drink prices, the fixed order of bowl toppings, burning and binning, and
 * a tutorial for new items.
 */
using UnityEngine;
using Xunit;

public class Restaurant3Tests
{
	const string Kitchen = "Canvas/Kitchen/";

	/// <summary>
	/// The burrito dish slot read as a restaurant 3 bowl.
	/// </summary>
	static DragOderFood2 Bowl {
		get { return World.Find (Kitchen + "DishBurrito0").GetComponent<DragOderFood2> (); }
	}

	[Fact]
	public void TheTutorialOfLevel71PlaysToItsEnd () {
		World.Start ();
		PlayerPrefs.SetInt ("Levels", 71);
		World.Run ("tap Canvas/StartGame", "wait 4", "tap Canvas/Map/Grid/Level71", "wait 1", "tap Canvas/LevelScreen/Play", "wait 14",
			"tap " + Kitchen + "Dish", "tap " + Kitchen + "Burrito", "wait 7.5", "tap " + Kitchen + "Cheese", "wait 3.5",
			"tap " + Kitchen + "RoundPan0", "tap " + Kitchen + "Guacaole", "tap Canvas/TutorialRes3/Step7/btnDish1", "wait 2");
		Assert.False (TutorialRes3.isTutorial);
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialRes3Day1"));
		Assert.True (GameSetting.Current_Coins > 0);
		Assert.Equal (0, Bowl.idFood);
	}

	[Fact]
	public void ADrinkPaysThePriceOfTheMachinesRank () {
		// Level 72 reuses the restaurant 2 drink check and expects the same 11 coins at rank 2.
		Assert.Equal (11, Restaurant2Tests.DrinkPaid (72));
	}

	[Fact]
	public void ABowlTakesItsToppingsOnlyInTheirOrder () {
		World.Play (80);
		// Cheese tapped before the burrito is cooked must not count as done on the pan.
		World.Run ("tap " + Kitchen + "Dish", "tap " + Kitchen + "Burrito", "tap " + Kitchen + "Cheese", "wait 1");
		Assert.False (World.Find (Kitchen + "RoundPan0").GetComponent<DragButton2> ().CheeseComplete);
		World.Run ("tap " + Kitchen + "Guacaole", "wait 7", "tap " + Kitchen + "Cheese", "wait 3.2", "tap " + Kitchen + "RoundPan0");
		Assert.Equal (1, Bowl.idFood);
		// Trace of the codes: chilli out of turn keeps 1, guacamole gives 2, salad 3, yogurt −1,
		// and chilli then gives 5 with its burrito_5 sprite.
		World.Run ("tap " + Kitchen + "Chilli");
		Assert.Equal (1, Bowl.idFood);
		World.Run ("tap " + Kitchen + "Guacaole");
		Assert.Equal (2, Bowl.idFood);
		World.Run ("tap " + Kitchen + "Salad");
		Assert.Equal (3, Bowl.idFood);
		World.Run ("tap " + Kitchen + "Yorgurt");
		Assert.Equal (-1, Bowl.idFood);
		World.Run ("tap " + Kitchen + "Chilli");
		Assert.Equal (5, Bowl.idFood);
		Assert.Equal ("Restaurant3/Up1/burrito_5", World.Find (Kitchen + "DishBurrito0/Burrito").GetComponent<UnityEngine.UI.Image> ().sprite.name);
	}

	[Fact]
	public void CookedFoodBurnsAndBinningItCostsThreeCoinsOrTheLevel () {
		World.Play (72);
		World.Run ("tap " + Kitchen + "Burrito", "wait 14.5");
		DragButton2 pan = World.Find (Kitchen + "RoundPan0").GetComponent<DragButton2> ();
		Assert.True (pan.burn);
		Assert.True (DragButton2.isBurnt);
		Assert.NotNull (World.Find (Kitchen + "RoundPan0/Burrito/burnSmoke(Clone)"));
		// With 2 coins, the bin cost of 3 is expected to stop at 0, without a lost level on level
		// 72.
		GameSetting.Current_Coins = 2;
		World.Run ("tap " + Kitchen + "RoundPan0", "wait 0.1");
		Assert.Equal (0, GameSetting.Current_Coins);
		Assert.True (DragButton2.ItemsRecycleBin);
		Assert.False (World.Find ("Canvas/Lose").activeSelf);

		World.Play (81);
		// Level 81 is expected to load with isFinish 12, and on it binning loses the level.
		Assert.Equal (12, GameSetting.isFinish);
		World.Run ("tap " + Kitchen + "Burrito", "wait 14.5", "tap " + Kitchen + "RoundPan0", "wait 0.1");
		Assert.True (World.Find ("Canvas/Lose").activeSelf);
	}

	[Fact]
	public void ANewItemsTutorialShowsOnItsLevelAndItsStationDismissesIt () {
		World.Play (75);
		Assert.True (World.Find ("Canvas/NewTutorials/tortelliniTutorial").activeSelf);
		// Tapping the nacho machine must hide the tutorial and save TutorialFriedRice as 1.
		World.Run ("tap " + Kitchen + "MachineNacho");
		Assert.False (World.Find ("Canvas/NewTutorials/tortelliniTutorial").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialFriedRice"));
	}
}
