/*
 * Drives the title screen and the level map through scripted taps and waits on World, then reads
 * saved PlayerPrefs, the live scene roots and map widgets to check the result. Each test begins
 * with World.Start and seeds PlayerPrefs before tapping StartGame, because the asserted map state
 * (locks, stars, the new-level marker, scroll position) is built from those saved values. Scene 2
 * is the scene the map is expected to load into.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuMapTests
{
	[Fact]
	public void StartGameSavesLevelOneAndLoadsTheMapWhileTheKeptObjectsLive () {
		World.Start ();
		World.Run ("tap Canvas/StartGame", "wait 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("Levels"));
		// Two seconds after the tap only the loading overlay's logo is expected; the scene change
		// is checked after two more seconds.
		Assert.NotNull (World.Find ("Canvas/Loading(Clone)/Animlogo"));
		World.Run ("wait 2");
		Assert.Equal (2, Host.CurrentScene);
		// Root names are collected so the check covers objects kept across the scene load: the
		// Android manager must be among them, the plain NotificationManager must not, and the
		// singleton must resolve to the Android subtype.
		string[] roots = Host.LiveRoots.Select (r => r.name).ToArray ();
		Assert.Contains ("SoundManager", roots);
		Assert.Contains ("Immortal", roots);
		Assert.Contains ("AndroidNotificationManager", roots);
		Assert.DoesNotContain ("NotificationManager", roots);
		Assert.IsType<AndroidNotificationManager> (NotificationManager.Instance);
	}

	[Fact]
	public void ResetWipesProgressAndGivesAThousandCoins () {
		World.Start ();
		PlayerPrefs.SetInt ("Levels", 12);
		// Coins are raised above their starting amount before the reset, so expecting exactly 1000
		// shows the reset sets the balance rather than adding to it.
		GameConstan.AddCoin (5);
		World.Run ("tap Canvas/Reset");
		Assert.False (PlayerPrefs.HasKey ("Levels"));
		Assert.Equal (1000, GameConstan.GetCoin ());
		// The settings that pause, rating and ads read are stored again.
		Assert.Contains ("AdsOnPause", PlayerPrefs.GetString ("KEY_CONTENT_PLIST"));
	}

	[Fact]
	public void TheMapShowsLocksStarsTheNewLevelMarkerAndScrollsToTheCurrentLevel () {
		World.Start ();
		PlayerPrefs.SetInt ("Levels", 15);
		// A saved star count of 2 for level 3 selects the two-star sprite, and openNewLevel at 1
		// asks for the marker on the newest level, which the map is expected to clear back to 0.
		PlayerPrefs.SetInt ("numberStar3", 2);
		PlayerPrefs.SetInt ("openNewLevel", 1);
		World.Run ("tap Canvas/StartGame", "wait 4");
		DragSelectLevel three = World.Find ("Canvas/Map/Grid/Level3").GetComponent<DragSelectLevel> ();
		DragSelectLevel sixteen = World.Find ("Canvas/Map/Grid/Level16").GetComponent<DragSelectLevel> ();
		Assert.Equal ("MapScreen/2star", three.star.sprite.name);
		Assert.True (three.unlock);
		Assert.False (sixteen.unlock);
		Assert.True (sixteen.textLock.activeSelf);
		Assert.Equal ("MapScreen/level-lock", sixteen.imageButton.sprite.name);
		Assert.NotNull (World.Find ("Canvas/Map/Grid/Level15/starUpgrade(Clone)"));
		Assert.Equal (0, PlayerPrefs.GetInt ("openNewLevel"));
		// With Levels at 15 the expected grid x is 2085 − 200·14 − 500 = −1215.
		Assert.Equal (2085 - 200 * 14 - 500, World.Find ("Canvas/Map/Grid").transform.localPosition.x);
	}

	[Fact]
	public void ATapOnAnUnlockedLevelOpensItsPopupAndPlayLoadsItsRestaurant () {
		World.Start ();
		PlayerPrefs.SetInt ("Levels", 31);
		PlayerPrefs.SetInt ("numberStar31", 3);
		// Level 32 lies past the saved level 31, so its tap is expected to leave the popup closed.
		World.Run ("tap Canvas/StartGame", "wait 4", "tap Canvas/Map/Grid/Level32", "wait 1");
		Assert.False (World.Find ("Canvas/LevelScreen").activeSelf);
		World.Run ("tap Canvas/Map/Grid/Level31", "wait 1.5");
		Assert.Equal ("LEVEL 31", World.Text ("Canvas/LevelScreen/Level"));
		Assert.Equal (31, GameSetting.Num_Levels);
		Assert.Equal (3, LevelScreen.numberStar);
		Assert.Equal ("Star/star-level", World.Find ("Canvas/LevelScreen/Star2").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		// GamePlay is read from index 0, so row 30 holds level 31's customer count that the popup
		// copies into CUS_NUM.
		Assert.Equal (int.Parse (CookingDataManager.Data.GamePlay [30].NUM_CUS), GameSetting.CUS_NUM);
		Assert.True (World.Find ("Canvas/TutorialMap/Step3").activeSelf);
		World.Run ("tap Canvas/TutorialMap/Step3/Close", "tap Canvas/LevelScreen/Closed", "wait 1");
		Assert.False (World.Find ("Canvas/TutorialMap/Step3").activeSelf);
		Assert.False (World.Find ("Canvas/LevelScreen").activeSelf);
		// AutoClickLevel reopens the popup from code, without a tap.
		World.Find ("Canvas/Map/Grid/Level31").GetComponent<DragSelectLevel> ().AutoClickLevel ();
		World.Run ("wait 1", "tap Canvas/LevelScreen/Play", "wait 4");
		Assert.Equal (6, Host.CurrentScene);
		// Playing from the map is expected to record TutorialMap1 as 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialMap1"));
	}
}
