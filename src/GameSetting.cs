using UnityEngine;

/// <summary>
/// Values shared by every scene: the upgrade levels (filled by SetData.InitValue and the upgrade
/// shops), the current level's settings (filled by LoadData when a level is chosen), the running
/// totals of a level and the game state the cooking clocks follow.
/// </summary>
public static class GameSetting {

	public enum GameState {
		isPlaying,
		isPause,
		isGameover
	}

	public static GameState _gameState = GameState.isPlaying;

	// Current level and its settings (LoadData.LoadInfoGameplay / LoadFood / LoadTimeCharacter*).
	public static int Num_Levels = 1;
	public static int CUS_NUM;
	public static int TIME_LEVEL;
	public static int TIME_CUS;
	public static int STAR;
	public static int STAR1;
	public static int STAR2;
	public static int STAR3;
	public static int NUM_FOOD;
	public static int isFinish;
	public static int FoodID1;
	public static int FoodID2;
	public static int FoodID3;
	public static float[] ListTimeCus = new float[10];
	public static float[] ListTimeCusRandom = new float[2];

	// Totals of the level being played.
	public static int Current_Coins;
	public static int Current_Gems;
	public static int Current_Heart;
	public static int Current_XP;

	// Restaurant 1 stations and upgrades (the station counts also hold R2/R3 values, see LevelScreen).
	public static int Round_Pan_Num = 1;
	public static int Square_Pan_Num = 1;
	public static int Dish_Bugger_Num = 1;
	public static int Dish_Hotdog_Num = 1;
	public static int MeatUp = 1;
	public static int SausageUp = 1;
	public static int HotdogUp = 1;
	public static int BurgerUp = 1;
	public static int TomatoUp = 1;
	public static int CokeUp = 1;
	public static int FriedUp = 1;
	public static int MachineUp = 1;
	public static int LettuceUp = 1;
	public static int CheeseUp = 1;
	public static int SodaUp = 1;
	public static int ChetkupUp = 1;
	public static int TimeMeat = 7;
	public static int TimeSausage = 7;
	public static int TimeSoda = 7;
	public static int TimeFried = 7;
	// Prices of the R1 ingredients, set by the stations from the Upgrade table (R1's cheese uses
	// PriceCheese below).
	public static int PriceBurger;
	public static int PriceHotdog;
	public static int PriceMeat;
	public static int PriceSausage;
	public static int PriceTomato;
	public static int PriceLettuce;
	public static int PriceChetkup;
	public static int PriceSoda;
	public static int PriceFried;

	// Restaurant 2 upgrades.
	public static int BurritoUp = 1;
	public static int TacoUp = 1;
	public static int Cheese2Up = 1;
	public static int Meat2Up = 1;
	public static int SaladUp = 1;
	public static int GuacaoleUp = 1;
	public static int ChilliUp = 1;
	public static int YorgurtUp = 1;
	public static int Soda2Up = 1;
	public static int MachineNachoUp = 1;
	public static int NachoUp = 1;
	public static int TimeBurrito = 7;
	public static int TimeTaco = 7;
	public static int TimeMachineNacho = 7;

	// Restaurant 3 upgrades.
	public static int BurritoUp2 = 1;
	public static int TacoUp2 = 1;
	public static int Cheese2Up2 = 1;
	public static int Meat2Up2 = 1;
	public static int SaladUp2 = 1;
	public static int GuacaoleUp2 = 1;
	public static int ChilliUp2 = 1;
	public static int YorgurtUp2 = 1;
	public static int Soda2Up2 = 1;
	public static int MachineNachoUp2 = 1;
	public static int NachoUp2 = 1;

	// Prices of the R2/R3 ingredients, set by the stations from the upgrade tables.
	public static int PriceBurrito;
	public static int PriceTaco;
	public static int PriceMeat2;
	public static int PriceCheese;
	public static int PriceSalad;
	public static int PriceGuacaole;
	public static int PriceChilli;
	public static int PriceYorgurt;
	public static int PriceSoda2;
	public static int PriceNacho;

	public static bool isFBLogin;
	public static bool isTestGame;

	// Store prices as the billing service gives them; nothing is made up here.
	public static string IAP_Currency = "";
	public static string[] localPriceArray = new string[10];

	/// <summary>
	/// Tells the player that a purchase needs a connection.
	/// </summary>
	public static void showNoInternetPopup () {
		Debug.Log ("No internet connection. Please connect and try again.");
	}
}
