/*
 * Defines serializable classes that mirror the cooking data JSON and exposes its tables through a
 * lazily loaded static cache. The first read of Data loads Resources/_Data/CookingData with
 * JsonUtility and keeps the result for later reads. Every field is a string, so callers parse
 * numbers themselves.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// JsonUtility matches fields by exact name, so these field names must match the JSON keys,
/// including their case.
/// </summary>
[System.Serializable]
public class FOOD
{
	public string Burger;
	public string Hotdog;
	public string Levels;
	public string Potato;
}

[System.Serializable]
public class GamePlay
{
	public string LEVELS;
	public string NUM_CUS;
	public string NUM_FOOD;
	public string STAR;
	public string STAR_1;
	public string STAR_2;
	public string STAR_3;
	public string TIME_COOK_CUPCAKE;
	public string TIME_COOK_FRIER;
	public string TIME_COOK_HOTDOG;
	public string TIME_COOK_MEAT;
	public string TIME_COOK_SODA;
	public string TIME_CUS_WAITING;
	public string TIME_LEVEL;
	public string UNLOCK;
	public string isFinish;
}

[System.Serializable]
public class MISSION
{
	public string COINS_REWARD;
	public string CONTENT;
	public string CUR_RESULT;
	public string FINISH_RESULT;
	public string GEMS_REWARDS;
	public string IS_DONE;
	public string IS_FINISH;
	public string NAME;
}

[System.Serializable]
public class TimeInitCus
{
	public string LEVELS;
	public string MAX_TIME;
	public string MIN_TIME;
	public string THE_LEVEL;
}

[System.Serializable]
public class Upgrade
{
	public string IdProduct;
	public string Index;
	public string NameItem;
	public string Price;
	public string PriceGem;
	public string Rank;
	public string levelUnlock;
}

[System.Serializable]
public class UpgradeRestaurant2
{
	public string IdProduct;
	public string Index;
	public string NameItem;
	public string Price;
	public string PriceGem;
	public string Rank;
	public string levelUnlock;
}

[System.Serializable]
public class UpgradeRestaurant3
{
	public string IdProduct;
	public string Index;
	public string NameItem;
	public string Price;
	public string PriceGem;
	public string Rank;
	public string levelUnlock;
}

/// <summary>
/// Each list name must equal its table key in the JSON; a table that is absent or misnamed is not
/// filled in.
/// </summary>
[System.Serializable]
public class Tables
{
	public List<FOOD> FOOD;
	public List<GamePlay> GamePlay;
	public List<MISSION> MISSION;
	public List<TimeInitCus> TimeInitCus;
	public List<Upgrade> Upgrade;
	public List<UpgradeRestaurant2> UpgradeRestaurant2;
	public List<UpgradeRestaurant3> UpgradeRestaurant3;
}

[System.Serializable]
public class CookingDatabase
{
	public Tables tables;
}

public static class CookingDataManager 
{
	/// <summary>
	/// Holds the parsed file for the life of the app domain, so the text asset is parsed again only
	/// when this is null or has no tables.
	/// </summary>
	private static CookingDatabase _database;
	public static Tables Data 
	{
		get 
		{
			// Loads on the first access and again whenever the cached database or its tables are
			// null.
			if (_database == null || _database.tables == null) 
			{
				LoadData ();
			}

			// Logs on every access, including cached ones.
			Debug.Log("Cooking Data being accessed..");
			return _database.tables;
		}
	}

	private static void LoadData()
	{
		TextAsset loaded = Resources.Load<TextAsset>( "_Data/CookingData");
		// A missing asset and an empty text are handled alike and end in the exception below
		// rather than a null result.
		if (loaded != null && string.IsNullOrEmpty (loaded.text) == false) 
		{
			// Replaces the cache only here; invalid JSON makes JsonUtility throw, and the previous
			// cache is then left as it was.
			_database = JsonUtility.FromJson<CookingDatabase> (loaded.text);
			if (_database != null) 
			{
				Debug.Log ("DATA LOAD SUCCESSFUL!!!");
			}
		}
		else 
		{
			throw new System.NullReferenceException ("Resources/_Data/CookingData.json is null (not found?) or contains no text.");
		}
	}
}
