using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map top bar: the saved coins, gems and hearts.
/// </summary>
public class TopBarMap : MonoBehaviour {

	public static TopBarMap instance;

	public Text txtCoins;
	public Text txtGems;
	public Text txtHeart;

	void OnEnable () {
		instance = this;
		updateCoinGem ();
		updateHeart ();
	}

	public void updateCoinGem () {
		txtCoins.text = GameConstan.GetCoin ().ToString ();
		txtGems.text = GameConstan.GetGem ().ToString ();
	}

	public void updateHeart () {
		txtHeart.text = GameConstan.GetHeart ().ToString ();
	}
}
