/*
 * Checks that one level's row in the loaded tables fills GameSetting, that an unknown level
 * throws, and that the first start leaves the settings plist that pause and rating read in
 * PlayerPrefs.
 */
using System;
using Xunit;

public class DataTests
{
	[Fact]
	public void LevelSettingsComeFromTheLevelsRowAndAnUnknownLevelFails () {
		World.Start ();
		World.Run ("tap Canvas/StartGame", "wait 4");
		LoadData data = LoadData.instance;
		// The list index is zero-based, so row 30 holds level 31, the level loaded below.
		GamePlay row = CookingDataManager.Data.GamePlay [30];
		data.LoadInfoGameplay (31);
		data.LoadFood (31);
		data.LoadTimeCharacterRandom (31);
		Assert.Equal (int.Parse (row.NUM_CUS), GameSetting.CUS_NUM);
		Assert.Equal (int.Parse (row.STAR_3), GameSetting.STAR3);
		Assert.Equal (int.Parse (row.isFinish), GameSetting.isFinish);
		Assert.Equal (float.Parse (CookingDataManager.Data.TimeInitCus [30].MAX_TIME), GameSetting.ListTimeCusRandom [1]);
		Assert.Equal (int.Parse (CookingDataManager.Data.FOOD [30].Hotdog), GameSetting.FoodID2);
		Assert.Throws<InvalidOperationException> (() => data.LoadInfoGameplay (91));
	}

	[Fact]
	public void TheMenuStoresTheSettingsThatPauseAndRatingRead () {
		World.Start ();
		// The settings are a plist text kept under one PlayerPrefs string, so the dictionary is
		// parsed from it.
		var settings = (System.Collections.Generic.Dictionary<string, object>)PlistCS.Plist.readPlistSource (UnityEngine.PlayerPrefs.GetString ("KEY_CONTENT_PLIST"));
		Assert.Equal ("OFF", settings ["AdsOnPause"]);
		Assert.True (int.Parse (settings ["rateCounter1"].ToString ()) > 0);
	}
}
