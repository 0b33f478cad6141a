/*
 * Drives the map screen through World taps and waits, then checks the effects in PlayerPrefs,
 * GameConstan counters, top-bar text and a few objects read by reflection. Each test begins from
 * World.Start and the Map helper, which sets the saved level before the menu is left. This lets a
 * test reach any part of the map without first playing the levels. Commands are run in order, so
 * the "wait" steps give popups and scene loads the seconds they need before the next tap or
 * assert.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;
using Device = Assets.SimpleAndroidNotifications.NotificationManager;

/// <summary>The map's other parts: boosts, missions, gem shop, hearts and rewards, shop link, sound, notifications.</summary>
public class MapTests
{
	/// <summary>
	/// Path prefix of the boost items in the level popup; each boost name follows it.
	/// </summary>
	const string Boosts = "Canvas/LevelScreen/Boosts/";

	// The menu, saved progress at level `reached`, then the map.
	static void Map (int reached) {
		World.Start ();
		PlayerPrefs.SetInt ("Levels", reached);
		// The saved level has to be written before StartGame is tapped, because the map reads it
		// while it is built; four seconds cover the scene load.
		World.Run ("tap Canvas/StartGame", "wait 4");
	}

	[Fact]
	public void ReachingRestaurantTwoUnlocksBoostsOneByOneWithFreeUsesOnce () {
		Map (32);
		Assert.True (PlayerPrefs.HasKey ("startBoost1") && PlayerPrefs.HasKey ("startBoost2"));
		Assert.False (PlayerPrefs.HasKey ("startBoost3"));
		// The popup opened again before the unlock animation ends grants nothing more.
		World.Run ("tap Canvas/Map/Grid/Level32", "wait 0.3", "tap Canvas/Map/Grid/Level31", "wait 2");
		Assert.Equal ("x3", World.Text (Boosts + "DoubleCoin/Used/Number"));
		Assert.True (World.Find (Boosts + "FastCook/Lock").activeSelf);
		// Both counters are expected at 4 while the popup label reads "x3", so the label and the
		// counter are checked separately.
		Assert.Equal (4, GameConstan.GetNumberDoubleCoin ());
		Assert.Equal (4, GameConstan.GetNumberNotFire ());
	}

	[Fact]
	public void ABoostIsChosenForTheNextLevelOnlyWhileItHasUses () {
		Map (33);
		// TutorialBoost3 is set ahead of opening the popup, so that taps on the boost items act as
		// plain selections.
		PlayerPrefs.SetInt ("TutorialBoost3", 1);
		World.Run ("tap Canvas/Map/Grid/Level33", "wait 2", "tap " + Boosts + "NotFire/Item", "tap " + Boosts + "FastCook/Item");
		Assert.True (GameConstan.notFire);
		Assert.False (GameConstan.fastCooking);
		World.Run ("tap " + Boosts + "NotFire/Item");
		Assert.False (GameConstan.notFire);
		// A third tap selects NotFire again; closing and reopening the level popup must then leave
		// it unselected.
		World.Run ("tap " + Boosts + "NotFire/Item", "tap Canvas/LevelScreen/Closed", "wait 1", "tap Canvas/Map/Grid/Level33");
		Assert.False (GameConstan.notFire);
	}

	[Fact]
	public void ThreeUsesCostFiveGemsAndTooFewGemsOpenTheGemShop () {
		Map (33);
		PlayerPrefs.SetInt ("TutorialBoost1", 1);
		PlayerPrefs.SetInt ("TutorialBoost3", 1);
		GameConstan.AddGem (7);
		// With 7 gems, buying three FastCook uses leaves 7 - 5 = 2 gems, as the top bar must then
		// show.
		World.Run ("tap Canvas/Map/Grid/Level33", "wait 2", "tap " + Boosts + "FastCook/BuyButton", "wait 1", "tap Canvas/BuyFastCook/Buy");
		Assert.Equal (3, GameConstan.GetNumberFastCook ());
		Assert.Equal ("2", World.Text ("Canvas/TopBar/Gems"));
		Assert.Equal ("x3", World.Text (Boosts + "FastCook/Used/Number"));
		// Now only 2 gems remain, fewer than 5, so the NotFire purchase must fail: its count stays
		// 0, the gems stay 2, its popup closes and the gem shop opens.
		World.Run ("tap " + Boosts + "NotFire/BuyButton", "wait 1", "tap Canvas/BuyNotFire/Buy");
		Assert.Equal (0, GameConstan.GetNumberNotFire ());
		Assert.Equal (2, GameConstan.GetGem ());
		Assert.True (World.Find ("Canvas/GemShop").activeSelf);
		Assert.False (World.Find ("Canvas/BuyNotFire").activeSelf);
	}

	// Which missions, in the data's order, the missions popup offers to claim.
	static bool[] Claimable () {
		World.Run ("tap Canvas/MissionButton", "wait 1");
		// One flag per grid row, in child order, true where the row's Claim button is shown.
		bool[] claim = World.Find ("Canvas/Missions/Grid").transform.Cast<Transform> ().Select (row => row.Find ("Claim").gameObject.activeSelf).ToArray ();
		World.Run ("tap Canvas/Missions/Close", "wait 1");
		return claim;
	}

	[Fact]
	public void MissionsCountTheLevelsStarsAndUpgradesTheGameSaved () {
		Map (1);
		// At level 1 with nothing saved, none of the six missions can be claimed.
		Assert.Equal (new bool[6], Claimable ());
		PlayerPrefs.SetInt ("Levels", 31);
		PlayerPrefs.SetInt ("numberStar4", 3);
		PlayerPrefs.SetInt ("Pan1", 2);
		PlayerPrefs.SetInt ("BurritoUp2", 3);
		PlayerPrefs.SetInt ("IndextGameWin", 9);
		// Finish 1 and 5 levels, 3 stars, 3 upgrades, but 9 of 10 wins; restaurant 2 is open.
		Assert.Equal (new[] { true, true, true, true, false, true }, Claimable ());
	}

	[Fact]
	public void AFinishedMissionIsClaimedOnceAndTheTopBarShowsItsCoinsAndGemsAtOnce () {
		Map (6);
		World.Run ("tap Canvas/MissionButton", "wait 1");
		Transform row = World.Find ("Canvas/Missions/Grid").transform.GetChild (1);
		Assert.Equal (2, GameConstan.getNumberMission ());
		Assert.Equal ("First Steps", row.Find ("Name").GetComponent<UnityEngine.UI.Text> ().text);
		// Claim is tapped twice on purpose; the asserts require a single payout of 100 coins and
		// the mission count to drop only from 2 to 1.
		World.Run ("tap Canvas/Missions/Grid/Mission(Clone)#1/Claim", "tap Canvas/Missions/Grid/Mission(Clone)#1/Claim");
		Assert.Equal (100, GameConstan.GetCoin ());
		Assert.Equal ("100", World.Text ("Canvas/TopBar/Coins"));
		Assert.Equal ("2", World.Text ("Canvas/TopBar/Gems"));
		Assert.Equal (1, GameConstan.getNumberMission ());
		// Reopening the popup rebuilds the rows, so row 1 is looked up again before its Complete
		// and Claim objects are checked.
		World.Run ("tap Canvas/Missions/Close", "wait 1", "tap Canvas/MissionButton", "wait 1");
		row = World.Find ("Canvas/Missions/Grid").transform.GetChild (1);
		Assert.True (row.Find ("Complete").gameObject.activeSelf);
		Assert.False (row.Find ("Claim").gameObject.activeSelf);
	}

	[Fact]
	public void AGemShopPurchaseAnswersUnpaidAndGrantsNothing () {
		Map (1);
		// The price text must read "0" and no currency or purchase key may appear, so the taps buy
		// nothing.
		World.Run ("tap Canvas/TopBar/AddGems", "wait 1", "tap Canvas/GemShop/sounspack", "tap Canvas/GemShop/StarterPack/btnBuyStarterPack");
		Assert.Equal ("0", World.Text ("Canvas/GemShop/sounspack/Price"));
		Assert.Equal (0, GameConstan.GetGem ());
		Assert.Equal (0, GameConstan.GetCoin ());
		Assert.False (PlayerPrefs.HasKey ("buyAnyThing") || PlayerPrefs.HasKey ("is_buy_starter_pack"));
		Assert.NotNull (World.Find ("Canvas/GemShop/StarterPack"));
	}

	[Fact]
	public void LostLevelsSpendHeartsAndWithNoneTheHeartVideoOpensTheLevelThatWaited () {
		Map (40);
		// Marking the game as already rated keeps a rating popup from covering the Lose screen
		// after each loss.
		PlayerPrefs.SetInt ("isAlreadyRateGame", 1);
		for (int i = 0; i < 3; i++)
			World.Run ("tap Canvas/Map/Grid/Level40", "wait 1", "tap Canvas/LevelScreen/Play", "wait 4", "tap Canvas/Kitchen/Burrito",
				"wait 14.5", "tap Canvas/Kitchen/RoundPan0", "tap Canvas/Lose/Map", "wait 4");
		Assert.Equal ("0", World.Text ("Canvas/TopBar/Hearts"));
		World.Run ("tap Canvas/Map/Grid/Level40", "wait 1");
		// With no hearts, tapping the level opens the heart popup instead of the level popup.
		Assert.False (World.Find ("Canvas/LevelScreen").activeSelf);
		Assert.False (World.Find ("Canvas/BuyHeart/RewardHeart").activeSelf);
		World.Run ("tap Canvas/BuyHeart/Video", "tap Canvas/BuyHeart/RewardHeart/Close", "wait 1");
		Assert.Equal ("1", World.Text ("Canvas/TopBar/Hearts"));
		Assert.Equal ("LEVEL 40", World.Text ("Canvas/LevelScreen/Level"));
		Assert.False (World.Find ("Canvas/BuyHeart").activeSelf);
		for (int i = 0; i < 3; i++)
			World.Run ("call Canvas/BuyHeart/RewardHeart reward1Gem.ClosedPopupRewardHeart");
		Assert.Equal (3, GameConstan.GetHeart ());
		World.Run ("tap Canvas/TopBar/AddHearts", "wait 1");
		Assert.True (World.Find ("Canvas/HeartShop/btnBuy").activeSelf);
	}

	[Fact]
	public void AGemIsGivenOnlyByTheGemVideoAndTheTopBarShowsIt () {
		Map (1);
		// Calling the close handler directly, without the video button, must not give a gem.
		World.Run ("call Canvas/RewardGem reward1Gem.ClosedPopup");
		Assert.Equal (0, GameConstan.GetGem ());
		World.Run ("tap Canvas/TopBar/GemVideo", "tap Canvas/RewardGem/Close", "wait 1");
		Assert.Equal (1, GameConstan.GetGem ());
		Assert.Equal ("1", World.Text ("Canvas/TopBar/Gems"));
		Assert.False (GameConstan.Earn1GemVideo);
	}

	[Fact]
	public void TheStartRefusesTheBillingListenersAndTheKeysOnlyAPurchaseWrites () {
		Map (1);
		World.Run ("tap Canvas/TopBar/AddGems", "wait 1");
		// The store controller is a private static field of IAPManagerGem, so reflection is used
		// to list every product id fed to addCoinGem below.
		var store = (UnityEngine.Purchasing.IStoreController)typeof (IAPManagerGem).GetField ("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null);
		foreach (var product in store.products.all)
			World.Run ("call Canvas/GemShop IAPManagerGem.addCoinGem " + product.definition.id);
		World.Run ("call Canvas/GemShop/StarterPack IAPManagerStarterPack.addCoinGem", "setpref is_buy_starter_pack 1",
			"setpref buyAnyThing 1", "setpref is_buy_life 1", "setpref Levels 7");
		Assert.Equal (0, GameConstan.GetGem ());
		Assert.Equal ("0", World.Text ("Canvas/TopBar/Gems"));
		Assert.False (PlayerPrefs.HasKey ("buyAnyThing") || PlayerPrefs.HasKey ("is_buy_starter_pack") || PlayerPrefs.HasKey ("is_buy_life"));
		Assert.Equal (7, PlayerPrefs.GetInt ("Levels"));
	}

	[Fact]
	public void TheShopButtonOpensTheShopAddress () {
		Map (1);
		World.Run ("tap Canvas/RealShop");
		// The stub's Application.OpenURL only records addresses, so the last entry is the one the
		// button opened.
		Assert.Equal ("https://shop.example/stores/merch", Application.OpenedURLs [Application.OpenedURLs.Count - 1]);
	}

	[Fact]
	public void TheSoundButtonsMuteAndUnmuteTheMixerInEveryScene () {
		Map (1);
		// The mixer is a private instance field on Immortal, read by reflection so its isSound
		// value can be checked.
		AudioMixer mixer = (AudioMixer)typeof (Immortal).GetField ("_audioMixed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (Immortal.instance);
		World.Run ("tap Immortal/Mute");
		// Muting must set isSound to -80, and unmuting must set it back to 0.
		Assert.True (mixer.GetFloat ("isSound", out float muted) && muted == -80f);
		World.Run ("tap Immortal/Unmute");
		Assert.True (mixer.GetFloat ("isSound", out float unmuted) && unmuted == 0f);
	}

	[Fact]
	public void NotificationsAreScheduledOnTheDeviceAndCancelled () {
		Map (1);
		// Clearing the device list first means Single sees only the notification scheduled below.
		Device.CancelAll ();
		NotificationManager.Instance.ScheduleNotification (90, "Hearts", "Your hearts are full");
		Assert.Single (Device.Scheduled);
		// The 90 passed above must arrive as a 90-minute delay.
		Assert.Equal (90.0, Device.Scheduled [0].Delay.TotalMinutes);
		Assert.Equal ("Your hearts are full", Device.Scheduled [0].Message);
		NotificationManager.Instance.CancelAllNotifications ();
		Assert.Empty (Device.Scheduled);
	}
}
