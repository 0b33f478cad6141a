/*
 * Opens the upgrade shop from the map with seeded progress, coins and gems, buys items through the
 * popup, and checks the saved ranks, cook times, balances and the panels shown when money runs
 * short. Restaurant 1 and 2 ranks use plain keys such as BurritoUp, while restaurant 3 uses the
 * same keys with a 2 suffix.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>Saved progress up to level reached with coins and gems, then the shop of level from the map.</summary>
	static void OpenShop (int reached, int level, int coins, int gems) {
		World.Start ();
		PlayerPrefs.SetInt ("Levels", reached);
		PlayerPrefs.SetInt ("TutorialMap1", 1);
		// TutorialUpgrade is preset only past level 5, so a shop opened with 5 levels reached is
		// the one that meets the upgrade tutorial.
		if (reached > 5)
			PlayerPrefs.SetInt ("TutorialUpgrade", 1);
		GameConstan.AddCoin (coins);
		GameConstan.AddGem (gems);
		World.Run ("tap Canvas/StartGame", "wait 4", "tap Canvas/Map/Grid/Level" + level, "wait 2",
			"tap Canvas/LevelScreen/Upgrade", "wait 4");
	}

	static void Buy (string item) {
		// Taps the item, then confirms in its popup.
		World.Run ("tap Canvas/Items/" + item, "wait 1", "tap Canvas/Popup/Upgrade", "wait 2");
	}

	[Fact]
	public void FreePanFinishesTheUpgradeTutorialAndBackReopensTheLevel () {
		OpenShop (5, 5, 0, 0);
		Assert.True (TutorialUpgrade.isTutorial);
		Assert.True (World.Find ("Canvas/TutorialUpgrade").activeSelf);
		// During the tutorial the round pan is free; buying the square pan with no coins must
		// neither open BuyCoin nor raise Pan2 above 1.
		Assert.Equal ("Free", World.Text ("Canvas/Items/Round_Pan/Price/Text"));
		Buy ("Square_Pan");
		Assert.False (World.Find ("Canvas/BuyCoin").activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Pan2"));
		Buy ("Round_Pan");
		Assert.Equal (2, PlayerPrefs.GetInt ("Pan1"));
		Assert.Equal (6, PlayerPrefs.GetInt ("TimeMeat"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialUpgrade"));
		Assert.False (World.Find ("Canvas/TutorialUpgrade").activeSelf);
		World.Run ("tap Canvas/Back", "wait 2");
		Assert.True (World.Find ("Canvas/LevelScreen").activeSelf);
		Assert.Equal ("LEVEL 5", World.Text ("Canvas/LevelScreen/Level"));
		Assert.False (TutorialUpgrade.isTutorial);
	}

	[Fact]
	public void Restaurant2UpgradePaysAndSavesRankAndTimeThenRefusesWithoutCoins () {
		// The pan upgrade costs 1000 − 620 = 380; the next price of 1130 exceeds the 620 left, so
		// the second Buy opens BuyCoin and changes nothing.
		OpenShop (75, 45, 1000, 0);
		Buy ("Pan_Burrito");
		Assert.Equal (2, PlayerPrefs.GetInt ("Pan1Up"));
		Assert.Equal (6, PlayerPrefs.GetInt ("TimeBurrito"));
		Assert.Equal (620, GameConstan.GetCoin ());
		Assert.Equal ("620", World.Text ("Canvas/TopBar/Coins"));
		Assert.Equal ("1130", World.Text ("Canvas/Items/Pan_Burrito/PriceAll/Coin"));
		Buy ("Pan_Burrito");
		Assert.True (World.Find ("Canvas/BuyCoin").activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("Pan1Up"));
		Assert.Equal (620, GameConstan.GetCoin ());
	}

	[Fact]
	public void Restaurant3UpgradeSavesUp2KeyAndShortGemsOpenTheGemPanel () {
		OpenShop (90, 90, 5000, 0);
		Buy ("Burrito");
		// Only the restaurant 3 key rises; BurritoUp stays unset and reads its default of 1.
		Assert.Equal (2, PlayerPrefs.GetInt ("BurritoUp2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BurritoUp", 1));
		Buy ("Pan_Burrito");
		Buy ("Pan_Burrito");
		// The second pan upgrade needs gems, so with none the gem panel opens instead of the coin
		// panel, after 320 for the burrito and 600 for the first pan.
		Assert.True (World.Find ("Canvas/BuyGem").activeSelf);
		Assert.False (World.Find ("Canvas/BuyCoin").activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("Pan1Up2"));
		Assert.Equal (5000 - 320 - 600, GameConstan.GetCoin ());
		World.Run ("tap Canvas/Back", "wait 2");
		Assert.Equal (2, GameSetting.Round_Pan_Num);
		// The shop's promise of 6 s holds in the kitchen.
		World.Run ("tap Canvas/LevelScreen/Play", "wait 4", "tap Canvas/Kitchen/Burrito", "wait 6.2");
		Assert.True (World.Find ("Canvas/Kitchen/RoundPan0").GetComponent<DragButton2> ().BurritoComplete);
	}

	[Fact]
	public void AtRankThreeUpgradeDoesNothing () {
		OpenShop (75, 45, 5000, 10);
		Buy ("Burrito");
		Buy ("Burrito");
		Assert.Equal (3, PlayerPrefs.GetInt ("BurritoUp"));
		Assert.True (World.Find ("Canvas/Items/Burrito/Max").activeSelf);
		int coins = GameConstan.GetCoin ();
		// Calling the popup's Upgrade directly at rank 3 must leave the rank and coins unchanged
		// and open no panel.
		World.Run ("call Canvas/Popup SetInfoProduct1.Upgrade");
		Assert.Equal (3, PlayerPrefs.GetInt ("BurritoUp"));
		Assert.Equal (coins, GameConstan.GetCoin ());
		Assert.False (World.Find ("Canvas/BuyCoin").activeSelf);
	}

	[Fact]
	public void AMaxedDrinkMachineShowsItsMarkerAndOpensNoPopup () {
		// In both restaurants two buys bring the coke machine to rank 3, after which tapping it
		// opens no popup.
		foreach (int level in new[] { 45, 90 }) {
			OpenShop (90, level, 5000, 10);
			Buy ("Coke");
			Buy ("Coke");
			Assert.Equal (3, PlayerPrefs.GetInt ("CokeUp"));
			Assert.True (World.Find ("Canvas/Items/Coke/Max").activeSelf);
			World.Run ("tap Canvas/Items/Coke", "wait 1");
			Assert.False (World.Find ("Canvas/Popup").activeSelf);
		}
	}

	[Fact]
	public void ClickItemFillsThePopupWithTheSlotsOwnRankAndGemPrice () {
		// Each case gives the level, the key suffix of its restaurant and the slot component whose
		// ClickItem is called.
		foreach (var (level, up, slot) in new[] { (50, "", "DragProductUpgrade1"), (90, "2", "DragProductUpgrade2") }) {
			OpenShop (90, level, 5000, 20);
			PlayerPrefs.SetInt ("Pan1Up" + up, 2);
			PlayerPrefs.SetInt ("YorgurtUp" + up, 2);
			PlayerPrefs.SetInt ("MachineNachoUp" + up, 2);
			// Opening and closing another item's popup first checks that ClickItem fills in
			// Yorgurt's own rank-2 values rather than what the last popup showed.
			World.Run ("scene " + Host.CurrentScene, "wait 1", "tap Canvas/Items/Pan_Burrito", "wait 1", "tap Canvas/Popup/Close", "wait 1",
				"call Canvas/Items/Yorgurt " + slot + ".ClickItem", "wait 1");
			Assert.Equal ("6", World.Text ("Canvas/Popup/Txt1"));
			Assert.Equal ("8", World.Text ("Canvas/Popup/Txt2"));
			World.Run ("tap Canvas/Popup/Upgrade", "wait 2");
			Assert.Equal (3, PlayerPrefs.GetInt ("YorgurtUp" + up));
			// Upgrading yogurt from 2 to 3 is expected to leave the 20 gems untouched.
			Assert.Equal (20, GameConstan.GetGem ());
			World.Run ("call Canvas/Items/MachineNacho " + slot + ".ClickItem", "wait 1");
			Assert.Equal ("2", World.Text ("Canvas/Popup/Txt1"));
			Assert.Equal ("5", World.Text ("Canvas/Popup/Txt4"));
		}
	}

	[Fact]
	public void Restaurant2ShopKeepsRestaurant1Ranks () {
		OpenShop (75, 20, 1000, 0);
		Buy ("Burger");
		Buy ("Meat");
		World.Run ("tap Canvas/Back", "wait 2", "tap Canvas/Map/Grid/Level40", "wait 2",
			"tap Canvas/LevelScreen/Upgrade", "wait 4");
		// Upgrades bought in the level 20 shop are expected to stay at rank 2 when the level 40
		// shop opens, with the meat price shown as 200 and BurritoUp left at 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("BurritoUp"));
		Assert.Equal ("200", World.Text ("Canvas/Items/Meat/Price/Text"));
		Assert.Equal (2, GameSetting.MeatUp);
		Assert.Equal (2, GameSetting.BurgerUp);
	}
}
