using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Restaurant top bar: the level goal (coins, gems or hearts against STAR1, filled against STAR3,
/// with three stars), the customers still to come, the level timer and the earnings bar.
/// </summary>
public class TopBar : MonoBehaviour {

	public static TopBar instance;

	public Text txtCoins;
	public Text txtCUS_NUM;
	public Text txtTimer;
	public Image imgCoin;
	public Image imgProcess;
	public Image imgXP;
	public Image imgStar1, imgStar2, imgStar3;
	// Customers still to come.
	public int numberCus;

	void Awake () {
		instance = this;
	}

	void Start () {
		GameSetting.Current_XP = 0;
		numberCus = GameSetting.CUS_NUM;
		txtCUS_NUM.text = GameSetting.CUS_NUM.ToString ();
		imgXP.fillAmount = 0;
		updateProcess ();
		updateProcessTimer ();
		ShowGoal ();
	}

	/// <summary>
	/// The value the level's goal counts: hearts for isFinish 3, 10, 13, 15, gems for 4, 12, 14,
	/// coins otherwise (the same split GameManage.CheckGameOver judges by).
	/// </summary>
	public int GoalValue () {
		switch (GameSetting.isFinish) {
		case 3:
		case 10:
		case 13:
		case 15:
			return GameSetting.Current_Heart;
		case 4:
		case 12:
		case 14:
			return GameSetting.Current_Gems;
		default:
			return GameSetting.Current_Coins;
		}
	}

	void ShowGoal () {
		int value = GoalValue ();
		txtCoins.text = value + "/" + GameSetting.STAR1;
		imgCoin.fillAmount = GameSetting.STAR3 > 0 ? (float)value / GameSetting.STAR3 : 0;
		if (value >= GameSetting.STAR1 && GameSetting.STAR1 > 0) {
			imgStar1.sprite = Resources.Load<Sprite> ("StarFull");
		}
		if (value >= GameSetting.STAR2 && GameSetting.STAR2 > 0) {
			imgStar2.sprite = Resources.Load<Sprite> ("StarFull");
		}
		if (value >= GameSetting.STAR3 && GameSetting.STAR3 > 0) {
			imgStar3.sprite = Resources.Load<Sprite> ("StarFull");
		}
	}

	public void updateProgressCoin () {
		ShowGoal ();
	}

	public void updateProgressGem () {
		ShowGoal ();
	}

	public void updateProgressHeart () {
		ShowGoal ();
	}

	/// <summary>
	/// Adds number (negative for a penalty) to the level's earnings and fills the bar against
	/// STAR3; the earnings never go below 0.
	/// </summary>
	public void updateProcessXP (int number) {
		GameSetting.Current_XP = System.Math.Max (0, GameSetting.Current_XP + number);
		imgXP.fillAmount = GameSetting.STAR3 > 0 ? (float)GameSetting.Current_XP / GameSetting.STAR3 : 0;
	}

	/// <summary>
	/// Fills the customer bar with the share of customers still to come.
	/// </summary>
	public void updateProcess () {
		imgProcess.fillAmount = GameSetting.CUS_NUM > 0 ? (float)numberCus / GameSetting.CUS_NUM : 0;
	}

	public void updateProcessTimer () {
		txtTimer.text = GameSetting.TIME_LEVEL.ToString ();
	}
}
