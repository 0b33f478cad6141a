/*
 * Plays restaurant 2 levels, where dishes are DragOderFood1 and pans DragButton1, checking the
 * tutorial, prices by upgrade rank, serving and binning, burning, the offers to buy more customers
 * or time, and pause. DrinkPaid is shared with the restaurant 3 tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Restaurant2Tests
{
	const string Kitchen = "Canvas/Kitchen/";

	static void CookBurrito () {
		// A tortilla goes on the dish, the burrito cooks for 7.2 s, cheese for 3.2 s, and the pan
		// tap moves the result onto the dish.
		World.Run ("tap " + Kitchen + "Dish", "tap " + Kitchen + "Burrito", "wait 7.2", "tap " + Kitchen + "Cheese", "wait 3.2", "tap " + Kitchen + "RoundPan0");
	}

	[Fact]
	public void TheTutorialOfLevel31PlaysToItsEnd () {
		World.Start ();
		PlayerPrefs.SetInt ("Levels", 31);
		World.Run ("tap Canvas/StartGame", "wait 4", "tap Canvas/Map/Grid/Level31", "wait 1", "tap Canvas/LevelScreen/Play", "wait 12",
			"tap " + Kitchen + "Dish", "tap " + Kitchen + "Burrito", "wait 7.5", "tap " + Kitchen + "Cheese", "wait 3.5",
			"tap " + Kitchen + "RoundPan0", "tap " + Kitchen + "Guacaole", "tap Canvas/TutorialRes2/Step7/btnDish1", "wait 2");
		Assert.False (TutorialRes2.isTutorial);
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialRes2Day1"));
		Assert.True (GameSetting.Current_Coins > 0);
		// The tutorial's dish stood for the real one, which is left empty.
		Assert.Equal (0, World.Find (Kitchen + "DishBurrito0").GetComponent<DragOderFood1> ().idFood);
	}

	/// <summary>
	/// Plays level with the drink machine at rank 2 until a customer waits for a drink, serves a
	/// full glass and returns what it paid.
	/// </summary>
	public static int DrinkPaid (int level) {
		// Both drink ranks are set to 2 and the scene is reloaded so the kitchen picks them up;
		// the loop then polls for up to 60 s for a customer ordering code 12, and the glass is
		// found among either dish type so the same helper serves restaurants 2 and 3; the result
		// is the change in coins from one tap.
		World.Play (level);
		GameSetting.Soda2Up = GameSetting.Soda2Up2 = 2;
		World.Run ("scene " + Host.CurrentScene, "wait 4");
		for (int i = 0; i < 60 && !Object.FindObjectsOfType<PlayerController> ().Any (c => c.isOrder && c.idFood.Contains (12)); i++)
			World.Run ("wait 1");
		MonoBehaviour glass = Object.FindObjectsOfType<MonoBehaviour> ().First (d => (d as DragOderFood1)?.idFood == 12 || (d as DragOderFood2)?.idFood == 12);
		int coins = GameSetting.Current_Coins;
		Host.Tap (glass.gameObject);
		return GameSetting.Current_Coins - coins;
	}

	[Fact]
	public void ADrinkPaysThePriceOfTheMachinesRank () {
		// A rank-2 drink is expected to pay 11 coins.
		Assert.Equal (11, DrinkPaid (31));
	}

	[Fact]
	public void AnIngredientPaysThePriceOfItsRank () {
		World.Play (33);
		GameSetting.SaladUp = GameSetting.ChilliUp = 2;
		World.Run ("scene " + Host.CurrentScene, "wait 4");
		// After reloading with both ranks at 2, salad is expected to cost 8 and chilli 5.
		Assert.Equal (8, GameSetting.PriceSalad);
		Assert.Equal (5, GameSetting.PriceChilli);
	}

	[Fact]
	public void AServedDishPaysItsPriceAndAnUnwantedOneIsBinnedOnADoubleTap () {
		World.Play (31);
		World.Run ("wait 9.5");
		// After 9.5 s exactly one customer must be ordering, and Single fails otherwise.
		PlayerController customer = Object.FindObjectsOfType<PlayerController> ().Single (c => c.isOrder);
		Assert.Equal (new[] { 1, 0, 0 }, customer.idFood);
		CookBurrito ();
		World.Run ("tap " + Kitchen + "DishBurrito0", "wait 1");
		// Serving pays the burrito plus cheese, clears the order to zeros and retags the customer
		// PlayerDone.
		Assert.Equal (GameSetting.PriceBurrito + GameSetting.PriceCheese, GameSetting.Current_Coins);
		Assert.Equal (new[] { 0, 0, 0 }, customer.idFood);
		Assert.Equal ("PlayerDone", customer.tag);

		CookBurrito ();
		// Salad, guacamole and yogurt turn the burrito into one no customer here wants, so the
		// double tap bins it.
		World.Run ("tap " + Kitchen + "Salad", "tap " + Kitchen + "Guacaole", "tap " + Kitchen + "Yorgurt", "wait 1");
		World.Run ("tap " + Kitchen + "DishBurrito0", "tap " + Kitchen + "DishBurrito0");
		Assert.Equal (0, World.Find (Kitchen + "DishBurrito0").GetComponent<DragOderFood1> ().idFood);
		Assert.False (World.Find (Kitchen + "DishBurrito0/Burrito").activeSelf);
		Assert.Equal ("Open", GameManage.instance.RecycleBin.GetComponent<Animator> ().LastTrigger);
	}

	[Fact]
	public void CookedFoodBurnsUnlessNotFireAndBinningItCostsThreeCoins () {
		World.Play (31);
		World.Run ("tap " + Kitchen + "Burrito", "wait 14.5");
		DragButton1 pan = World.Find (Kitchen + "RoundPan0").GetComponent<DragButton1> ();
		Assert.True (pan.burn);
		Assert.True (DragButton1.isBurnt);
		GameSetting.Current_Coins = 10;
		World.Run ("tap " + Kitchen + "RoundPan0", "wait 0.1");
		// From 10 coins, binning the burnt burrito must leave 7.
		Assert.Equal (7, GameSetting.Current_Coins);
		Assert.True (DragButton1.ItemsRecycleBin);
		Assert.False (pan.burn);
		Assert.Null (World.Find (Kitchen + "RoundPan0/Burrito/burnSmoke(Clone)"));
		Assert.False (World.Find ("Canvas/Lose").activeSelf);

		try {
			World.Play (31);
			// With notFire set, 20 s on the pan is expected to finish the burrito without burning
			// it; finally clears the flag for later tests.
			GameConstan.notFire = true;
			World.Run ("tap " + Kitchen + "Burrito", "wait 20");
			Assert.False (World.Find (Kitchen + "RoundPan0").GetComponent<DragButton1> ().burn);
			Assert.True (World.Find (Kitchen + "RoundPan0").GetComponent<DragButton1> ().BurritoComplete);
		} finally {
			GameConstan.notFire = false;
		}
	}

	[Fact]
	public void BinningOnABinLosingLevelLoses () {
		World.Play (40);
		World.Run ("tap " + Kitchen + "Burrito", "wait 14.5", "tap " + Kitchen + "RoundPan0", "wait 0.1");
		Assert.True (World.Find ("Canvas/Lose").activeSelf);
		Assert.True (GameLost.errorPlay);
	}

	[Fact]
	public void GoalsRaiseBuyMoreCustomersThenWinAndTimedLevelsBuyTime () {
		GameManage manage = World.Play (31);
		World.Run ("wait 160");
		// After 160 s the offer to buy more customers shows; the first Buy without gems opens the
		// gem popup, and after adding 5 gems the second Buy costs 2, leaving 3 and setting CUS_NUM
		// to 3.
		Assert.True (manage._CusBuy.activeSelf);
		World.Run ("tap Canvas/CusBuy/Buy");
		Assert.True (manage.gemPopup.activeSelf);
		GameConstan.AddGem (5);
		World.Run ("tap Canvas/CusBuy/Buy");
		Assert.False (manage._CusBuy.activeSelf);
		Assert.Equal (3, GameConstan.GetGem ());
		Assert.Equal (3, GameSetting.CUS_NUM);
		GameSetting.Current_Coins = GameSetting.STAR1;
		World.Run ("wait 100");
		Assert.True (manage._gameWin.activeSelf);

		manage = World.Play (34);
		// Level 34 is timed: 2 s past its clock the offer to buy time is expected, and 2 gems are
		// expected to reset the clock to between 28 and 30.
		World.Run ("wait " + (GameSetting.TIME_LEVEL + 2));
		Assert.True (manage._CusBuyTime.activeSelf);
		GameConstan.AddGem (2);
		World.Run ("tap Canvas/CusBuyTime/Buy", "wait 1");
		Assert.InRange (GameSetting.TIME_LEVEL, 28, 30);
		World.Run ("tap Canvas/CusBuyTime/Quit");
	}

	[Fact]
	public void PauseTogglesTheMusicAndAfterResumeTheClocksRunAgain () {
		World.Play (33);
		// The pause comes 1 s into cooking; toggling sound must hide the music and show the
		// sound-btn-on sprite.
		World.Run ("tap " + Kitchen + "Burrito", "wait 1", "tap Canvas/PauseButton", "tap Canvas/Pause/ButtonSound");
		Assert.False (GameManage.instance.backgroundMusic.activeSelf);
		Assert.Equal ("sound-btn-on", World.Find ("Canvas/Pause/ButtonSound").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		World.Run ("wait 2", "tap Canvas/Pause/Resume", "wait 2");
		Assert.Equal (GameSetting.GameState.isPlaying, GameSetting._gameState);
		// A fill between 0.4 and 0.5 after resuming shows the pan clock is advancing again.
		Assert.InRange (World.Find (Kitchen + "RoundPan0/Clock/imgClockFull").GetComponent<UnityEngine.UI.Image> ().fillAmount, 0.4f, 0.5f);
	}
}
