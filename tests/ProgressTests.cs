/*
 * Plays levels to their end and checks what they save and show: Finish plays level 31 with forced
 * earnings so the caller picks a win or a loss, and the tests then read the win and lose panels,
 * saved stars, the reached level and the counters that choose the popup after a game. Counters
 * such as indextGameLost are overwritten by hand between games to pick which popup path runs.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
	/// <summary>Plays level 31 with the given earnings until every customer has passed.</summary>
	static GameManage Finish (int coins) {
		// Coins are forced after Play and before the long wait, so the outcome depends only on the
		// caller's value: a STAR threshold wins, 0 loses.
		GameManage manage = World.Play (31);
		PlayerPrefs.SetInt ("Levels", 31);
		GameSetting.Current_Coins = coins;
		World.Run ("wait 160");
		return manage;
	}

	[Fact]
	public void AWinSavesItsBestStarsAndOpensTheNextLevelOnce () {
		// The assignment sets STAR2 to 70 and passes 70 as earnings, so the level ends exactly on
		// the two-star threshold and 2 stars are expected.
		GameManage manage = Finish (GameSetting.STAR2 = 70);
		Assert.True (manage._gameWin.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("numberStar31"));
		Assert.Equal (32, PlayerPrefs.GetInt ("Levels"));
		Assert.Equal (1, PlayerPrefs.GetInt ("openNewLevel"));
		Assert.True (GameConstan.IsGameWin);
		Assert.Equal (1, PlayerPrefs.GetInt ("IndextGameWin"));

		World.Run ("tap Canvas/Win/Next", "wait 4");
		Assert.Equal (2, Host.CurrentScene);
		Assert.Equal ("MapScreen/2star", World.Find ("Canvas/Map/Grid/Level31/Star").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.True (World.Find ("Canvas/Map/Grid/Level32").GetComponent<DragSelectLevel> ().unlock);
		Assert.NotNull (World.Find ("Canvas/Map/Grid/Level32/starUpgrade(Clone)"));
		Assert.True (GameConstan.GetCoin () >= 70);

		// Replaying level 31 for one star must keep the best of 2, leave openNewLevel at the 0 set
		// here and only raise the win counter to 2.
		World.Run ("tap Canvas/Map/Grid/Level31", "wait 1", "tap Canvas/LevelScreen/Play", "wait 4");
		PlayerPrefs.SetInt ("openNewLevel", 0);
		GameSetting.Current_Coins = GameSetting.STAR1;
		World.Run ("wait 160");
		Assert.True (GameManage.instance._gameWin.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("numberStar31"));
		Assert.Equal (0, PlayerPrefs.GetInt ("openNewLevel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("IndextGameWin"));
	}

	[Fact]
	public void ABuyerWhoWinsLevelThirtySeesTheCongratulationOnceThenReachesTheMap () {
		World.Start ();
		// Fixing the random seed makes the run repeat the same random choices each time.
		UnityEngine.Random.InitState (3);
		PlayerPrefs.SetInt ("Levels", 30);
		// TestPaid makes the gem purchase succeed; the finally block restores it so later tests
		// start unpaid.
		UnityEngine.Purchasing.UnityPurchasing.TestPaid = true;
		try {
			World.Run ("tap Canvas/StartGame", "wait 4", "tap Canvas/TopBar/AddGems", "wait 1", "tap Canvas/GemShop/5Gems", "wait 1");
		} finally {
			UnityEngine.Purchasing.UnityPurchasing.TestPaid = false;
		}
		// The buyAnyThing key is the saved mark of a player who has bought something.
		Assert.True (PlayerPrefs.HasKey ("buyAnyThing"));
		World.Run ("tap Canvas/GemShop/Close", "tap Canvas/Map/Grid/Level30", "wait 1", "tap Canvas/LevelScreen/Play", "wait 4");
		GameManage manage = GameManage.instance;
		GameSetting.Current_Coins = 300;
		World.Run ("wait 200");
		Assert.True (manage._gameWin.activeSelf);
		World.Run ("tap Canvas/Win/Next");
		// The first Next after winning level 30 as a buyer is expected in scene 3 with
		// is_show_congrast saved; only the second Next reaches the map.
		Assert.Equal (1, PlayerPrefs.GetInt ("is_show_congrast"));
		Assert.Equal (3, Host.CurrentScene);
		World.Run ("tap Canvas/Win/Next", "wait 4");
		Assert.Equal (2, Host.CurrentScene);
		// Both the 300 earned coins and the 5 bought gems are expected to be kept on the map.
		Assert.Equal (300, GameConstan.GetCoin ());
		Assert.Equal (5, GameConstan.GetGem ());
	}

	[Fact]
	public void ALossIsCountedAndLeadsBackToTheMap () {
		GameManage manage = Finish (0);
		// With no earnings, Quit declines the offer to buy more customers, which leads to the lose
		// panel, a lose count of 1 and no stars saved.
		World.Run ("tap Canvas/CusBuy/Quit");
		Assert.True (manage._gameLose.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("indextGameLost"));
		Assert.Equal (0, PlayerPrefs.GetInt ("numberStar31"));
		World.Run ("tap Canvas/Lose/Map", "wait 4");
		Assert.Equal (2, Host.CurrentScene);
	}

	[Fact]
	public void TheLoseButtonShowsThePendingRatePopupOrStarterPackThenTheMapWithItsAd () {
		// A saved count of 2 must show the rate popup and 4 the starter pack; in both cases the
		// first Map tap stays in scene 6 and a second one reaches the map.
		foreach (int played in new[] { 2, 4 }) {
			GameManage manage = Finish (0);
			PlayerPrefs.SetInt ("indextGameLost", played);
			World.Run ("tap Canvas/CusBuy/Quit", "tap Canvas/Lose/Map", "wait 1");
			Assert.Equal (played == 2, World.Find ("Canvas/GameManage/Rating(Clone)") != null);
			Assert.Equal (played == 4, manage.PopupStarterPack.activeSelf);
			Assert.Equal (6, Host.CurrentScene);
			World.Run ("tap Canvas/Lose/Map", "wait 4");
			Assert.Equal (2, Host.CurrentScene);
		}
		// Game 4 asks for an ad now and one while the map loads.
		Finish (0);
		PlayerPrefs.SetInt ("indextGameLost", 3);
		World.Run ("tap Canvas/CusBuy/Quit");
		// The ad count is read after Quit, so only the Map tap's ad is counted.
		int ads = AdsC.shownCount;
		World.Run ("tap Canvas/Lose/Map");
		Assert.Equal (ads + 1, AdsC.shownCount);
	}

	[Fact]
	public void TheGamesPlayedPickTheRatePopupThenTheStarterPackOrAnAd () {
		GameManage manage = World.Play (31);
		PlayerPrefs.SetInt ("indextGameLost", 2);
		// Showing the lose panel with the count at 2 is expected to set hasRate without setting
		// showRateStand.
		manage._gameLose.SetActive (true);
		Assert.True (manage.hasRate);
		Assert.False (RatingManager.showRateStand);

		manage.hasRate = false;
		PlayerPrefs.SetInt ("indextGameLost", 4);
		// showRateCouter is called directly here; with the count at 4 it is expected to leave
		// hasRate false and request an ad while the game-over screen loads.
		manage.showRateCouter (4);
		Assert.False (manage.hasRate);
		Assert.True (manage.showAdsGameoverLoading);

		// Once isAlreadyRateGame is saved the rate popup stays off; a count of 5 then selects the
		// starter pack.
		PlayerPrefs.SetInt ("isAlreadyRateGame", 1);
		manage.showRateCouter (6);
		Assert.False (manage.hasRate);
		PlayerPrefs.SetInt ("indextGameLost", 5);
		manage.showRateCouter (0);
		Assert.True (manage.hasStaterPack);
	}

	[Fact]
	public void TheWinButtonShowsThePendingRatePopupWhoseRateSendsItsReward () {
		GameManage manage = Finish (GameSetting.STAR1);
		// hasRate is forced on so that the win panel's Next shows the rate popup before leaving
		// scene 6.
		manage.hasRate = true;
		World.Run ("tap Canvas/Win/Next");
		Assert.Equal (6, Host.CurrentScene);
		Assert.Contains ("5 gems", World.Text ("Canvas/GameManage/Rating(Clone)/TextRate"));
		// Rating is expected to pay 5 gems, save isAlreadyRateGame, open a store URL and then
		// continue to the map.
		World.Run ("tap Canvas/GameManage/Rating(Clone)/Rate", "wait 4");
		Assert.Equal (5, GameConstan.GetGem ());
		Assert.Equal (1, PlayerPrefs.GetInt ("isAlreadyRateGame"));
		Assert.Contains (Application.OpenedURLs, u => u.StartsWith ("https://play.google.com/"));
		Assert.Equal (2, Host.CurrentScene);
	}

	[Fact]
	public void ALevelLostByBinningLeavesTheNextLevelPlayable () {
		World.Play (40);
		PlayerPrefs.SetInt ("Levels", 40);
		// Level 40 is lost by binning burnt food; the test then plays level 20 to check that the
		// lose panel does not carry over into the next level.
		World.Run ("tap Canvas/Kitchen/Burrito", "wait 14.5", "tap Canvas/Kitchen/RoundPan0", "tap Canvas/Lose/Map", "wait 4",
			"tap Canvas/Map/Grid/Level20", "wait 1", "tap Canvas/LevelScreen/Play", "wait 5");
		Assert.Equal (3, Host.CurrentScene);
		Assert.False (World.Find ("Canvas/Lose").activeSelf);
	}
}
