using UnityEngine;

/// <summary>
/// The player's saved wallet and counters (coins, gems, hearts, boost uses, finished missions),
/// kept in PlayerPrefs, and the flags passed between scenes.
/// </summary>
public static class GameConstan {

	const string KEY_COIN = "Coins";
	const string KEY_GEM = "Gems";
	const string KEY_HEART = "Hearts";
	const string KEY_DOUBLE_COIN = "NumberDoubleCoin";
	const string KEY_FAST_COOK = "NumberFastCook";
	const string KEY_NOT_FIRE = "NumberNotFire";
	const string KEY_MISSION = "NumberMission";

	public const int MaxHeart = 5;
	// Hearts a new player starts with; more than 3 needs the heart boost (see reward1Gem).
	const int StartHeart = 3;

	// Levels from which olives and red peppers may be ordered (NewTutorials shows them there).
	public const int olivesAllowedLevel = 36;
	public const int redPeppersAllowedLevel = 80;

	// Boosts chosen on the map for the next level.
	public static bool doubleCoin;
	public static bool fastCooking;
	public static bool notFire;

	public static bool IsGameWin;
	public static bool isGemReward;
	public static bool Earn1GemVideo;
	public static bool ClosePopupEarn1GemVideo;
	// While set, earning a heart opens level LevelUnlockWhenNoHeart (reward1Gem, BuyHeart).
	public static bool whenNoheart;
	public static int LevelUnlockWhenNoHeart;
	public static string dataName;

	static void Add (string key, int number) {
		PlayerPrefs.SetInt (key, System.Math.Max (0, PlayerPrefs.GetInt (key, 0) + number));
	}

	public static int GetCoin () {
		return PlayerPrefs.GetInt (KEY_COIN, 0);
	}

	public static void AddCoin (int number) {
		Add (KEY_COIN, number);
	}

	public static void RemoveCoins (int number) {
		Add (KEY_COIN, -number);
	}

	public static int GetGem () {
		return PlayerPrefs.GetInt (KEY_GEM, 0);
	}

	/// <summary>
	/// A negative number spends gems; the total never goes below 0.
	/// </summary>
	public static void AddGem (int number) {
		Add (KEY_GEM, number);
	}

	public static int GetHeart () {
		return PlayerPrefs.GetInt (KEY_HEART, StartHeart);
	}

	public static void AddHeart (int number) {
		PlayerPrefs.SetInt (KEY_HEART, System.Math.Min (MaxHeart, System.Math.Max (0, GetHeart () + number)));
	}

	public static int GetNumberDoubleCoin () {
		return PlayerPrefs.GetInt (KEY_DOUBLE_COIN, 0);
	}

	public static void AddNumberDoubleCoin (int number) {
		Add (KEY_DOUBLE_COIN, number);
	}

	public static int GetNumberFastCook () {
		return PlayerPrefs.GetInt (KEY_FAST_COOK, 0);
	}

	public static void AddNumberFastCook (int number) {
		Add (KEY_FAST_COOK, number);
	}

	public static int GetNumberNotFire () {
		return PlayerPrefs.GetInt (KEY_NOT_FIRE, 0);
	}

	public static void AddNumberNotFire (int number) {
		Add (KEY_NOT_FIRE, number);
	}

	/// <summary>
	/// Finished missions whose reward is not claimed yet.
	/// </summary>
	public static int getNumberMission () {
		return PlayerPrefs.GetInt (KEY_MISSION, 0);
	}

	/// <summary>
	/// Adds number (1 when a mission is done, -1 when its reward is claimed).
	/// </summary>
	public static void addNumberMission (int number) {
		Add (KEY_MISSION, number);
	}

	/// <summary>
	/// Marks key as saved, so PlayerPrefs.HasKey(key) is true from now on.
	/// </summary>
	public static void saveSomeThing (string key) {
		PlayerPrefs.SetInt (key, 1);
	}

	/// <summary>
	/// Keeps the best star count of a level under "numberStar" + level; a lower count is ignored.
	/// </summary>
	public static void saveStar (int star, string level) {
		if (star > PlayerPrefs.GetInt ("numberStar" + level, 0)) {
			PlayerPrefs.SetInt ("numberStar" + level, star);
		}
	}
}
