// The map scene's other objects: the boost tiles in the level popup with their gem-buy popups, the
// missions popup and its row prefab, the gem shop with the starter pack, the heart shop, the heart
// and gem reward popups with their video buttons, and the shop link. The gem and heart shops open
// from the top bar's buttons, wired to GameObject.SetActive as a scene does.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	static partial void MapExtras (GameObject canvas, LoadData data, LevelScreen screen) {
		GameObject gemShop = GemShop (canvas);
		GameObject boosts = Obj ("Boosts", screen.gameObject);
		Boost<NotFireBoost> ("NotFire", boosts, canvas, gemShop);
		Boost<BoostDoubleCoin> ("DoubleCoin", boosts, canvas, gemShop);
		Boost<BoostFastCook> ("FastCook", boosts, canvas, gemShop);

		GameObject missionButton = Button ("MissionButton", canvas, null, null);
		missionBtnController missions = missionButton.AddComponent<missionBtnController> ();
		missionButton.GetComponent<Button> ().onClick.AddPersistentListener (missions, "missonClick");
		MisionManage manage = Add<MisionManage> ("Missions", canvas, false);
		manage._Grid = Obj ("Grid", manage.gameObject).transform;
		manage._misson = Host.MakePrefab (MissionRow);
		missions.misson = manage.gameObject;
		Button ("Close", manage.gameObject, missions, "ClosePopup");

		BoostShopControler heartShop = Add<BoostShopControler> ("HeartShop", canvas, false);
		heartShop.numberHeart = Add<Text> ("Hearts", heartShop.gameObject);
		Button ("Close", heartShop.gameObject, heartShop, "closeBoostShop");
		TopBarMap top = canvas.transform.Find ("TopBar").GetComponent<TopBarMap> ();
		Button ("AddGems", top.gameObject, gemShop, "SetActive", true);
		Button ("AddHearts", top.gameObject, heartShop.gameObject, "SetActive", true);

		BuyHeart buyHeart = Add<BuyHeart> ("BuyHeart", canvas, false);
		reward1Gem heart = Add<reward1Gem> ("RewardHeart", buyHeart.gameObject, false);
		Button ("Close", heart.gameObject, heart, "ClosedPopupRewardHeart");
		buyHeart.rewardHeart = heart.gameObject;
		Button ("Video", buyHeart.gameObject, buyHeart, "WatchVideo");
		foreach (DragSelectLevel level in data.Drag_Level)
			level.buyHeart = buyHeart.gameObject;
		reward1Gem gem = Add<reward1Gem> ("RewardGem", canvas, false);
		Button ("Close", gem.gameObject, gem, "ClosedPopup");
		top.rewardGem = gem.gameObject;
		Button ("GemVideo", top.gameObject, top, "WatchVideoGem");

		GameObject shop = Button ("RealShop", canvas, null, null);
		shop.GetComponent<Button> ().onClick.AddPersistentListener (shop.AddComponent<RealShopManager> (), "SendToShop");
	}

	/// <summary>A boost tile (lock, item that toggles the boost, count badge, buy button) and its buy popup.</summary>
	static void Boost<T> (string kind, GameObject boosts, GameObject canvas, GameObject gemShop) where T : MonoBehaviour {
		T tile = Add<T> (kind, boosts);
		BuyBoost buy = Add<BuyBoost> ("Buy" + kind, canvas, false);
		buy.kindBoost = kind;
		Set (buy, "GemShop", gemShop);
		Button ("Buy", buy.gameObject, buy, "ClickBuyBoost");
		Button ("Close", buy.gameObject, buy, "ClosedPopup");
		Set (tile, "imageLock", Add<Image> ("Lock", tile.gameObject));
		Set (tile, "itemBoost", Button ("Item", tile.gameObject, tile, "ClickUsed").GetComponent<Image> ());
		GameObject used = Obj ("Used", tile.gameObject, false);
		Set (tile, "UsedBoost", used);
		Set (tile, "numberText", Add<Text> ("Number", used));
		GameObject buyButton = Button ("BuyButton", tile.gameObject, tile, "ClickBuy");
		buyButton.SetActive (false);
		Set (tile, "btnBuyBoost", buyButton);
		Set (tile, "popUpBuyBoost", buy.gameObject);
	}

	/// <summary>The gem shop: one button per pack (named as IAPManagerGem.buyIAPs reads them) and the starter pack.</summary>
	static GameObject GemShop (GameObject canvas) {
		IAPManagerGem shop = Add<IAPManagerGem> ("GemShop", canvas, false);
		string[] packs = { "5Gems", "30Gems", "60Gems", "juniorpack", "sounspack" };
		shop.arrayCurrencyText = new Text[6];
		shop.arrayPriceText = new Text[5];
		for (int i = 0; i < packs.Length; i++) {
			GameObject pack = Button (packs [i], shop.gameObject, shop, "buyIAPs", packs [i]);
			shop.arrayCurrencyText [i] = Add<Text> ("Currency", pack);
			shop.arrayPriceText [i] = Add<Text> ("Price", pack);
		}
		IAPManagerStarterPack starter = Add<IAPManagerStarterPack> ("StarterPack", shop.gameObject);
		starter.startPackPrice = Add<Text> ("Price", starter.gameObject);
		shop.arrayCurrencyText [5] = Add<Text> ("Currency", starter.gameObject);
		Button ("btnBuyStarterPack", starter.gameObject, starter, "buyIAPs");
		Button ("Close", shop.gameObject, shop.gameObject, "SetActive", false);
		return shop.gameObject;
	}

	/// <summary>The row prefab MisionManage copies per mission.</summary>
	static GameObject MissionRow () {
		MissionInfo row = Add<MissionInfo> ("Mission");
		row.txtMissionName = Add<Text> ("Name", row.gameObject);
		row.txtMissionContent = Add<Text> ("Content", row.gameObject);
		row.txtCoins = Add<Text> ("Coins", row.gameObject);
		row.txtXP = Add<Text> ("Gems", row.gameObject);
		row.imgComplete = Add<Image> ("Complete", row.gameObject, false);
		row.btnClaim_On = Button ("Claim", row.gameObject, row, "OnClick").GetComponent<Button> ();
		row.btnClaim_On.gameObject.SetActive (false);
		row.btnClaim_Off = Button ("ClaimOff", row.gameObject, null, null).GetComponent<Button> ();
		return row.gameObject;
	}
}
