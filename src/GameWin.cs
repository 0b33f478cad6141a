using UnityEngine;

/// <summary>
/// The win popup of a restaurant: saves the level's stars when better than before, opens the next
/// level, counts the win and lets GameManage pick the rating popup, starter pack or ad that the win
/// button then shows (GameManage.GameWin).
/// </summary>
public class GameWin : MonoBehaviour {

	void OnEnable () {
		int value = TopBar.instance.GoalValue ();
		int star = value >= GameSetting.STAR3 ? 3 : value >= GameSetting.STAR2 ? 2 : 1;
		GameConstan.saveStar (star, GameSetting.Num_Levels.ToString ());
		// The map has 90 levels; winning the last one opens nothing.
		if (GameSetting.Num_Levels < 90 && GameSetting.Num_Levels + 1 > PlayerPrefs.GetInt ("Levels", 1)) {
			PlayerPrefs.SetInt ("Levels", GameSetting.Num_Levels + 1);
			PlayerPrefsX.SetBool ("openNewLevel", true);
		}
		GameConstan.IsGameWin = true;
		PlayerPrefs.SetInt ("IndextGameWin", PlayerPrefs.GetInt ("IndextGameWin") + 1);
		GameManage.instance.showRateCouter (PlayerPrefs.GetInt ("indextGameLost") + PlayerPrefs.GetInt ("IndextGameWin"));
	}
}
