// The upgrade shops, scenes 4, 5 and 8 (restaurants 1, 2, 3): the top bar, one slot per product
// (DragProductUpgrade, DragProductUpgrade1, DragProductUpgrade2), the shared popup (SetInfoProduct,
// SetInfoProduct1, SetInfoProduct2) with its buy-coin and buy-gem panels, the way back to the map and,
// in the first shop, the upgrade tutorial panel.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	// Per product kind, in enum order: the slot's level-array field and the product id of its data rows.
	static readonly string[] ShopArrays1 = { "Pan_BurgerLv", "Pan_HotdogLv", "DishBurger", "DishHotdog", "Bun_BurgerLv",
		"Bun_HotdogLv", "BurgerLv", "HotdogLv", "TomatoLv", "ChetckupLv", "CokeLv", "SodaLv", "ChesseLv", "LettuceLv", "PotatoLv", "FriedLv" };
	static readonly int[] ShopIds1 = { 1, 2, 3, 4, 5, 6, 8, 12, 10, 11, 16, 13, 7, 9, 15, 14 };
	static readonly string[] ShopArrays23 = { "Pan_BurritoLv", "Pan_TacoLv", "DishBurrito", "DishTaco", "BurritoLv", "TacoLv",
		"MeatLv", "CheeseLv", "GuacaoleLv", "ChilliLv", "CokeLv", "SodaLv", "YorgurtLv", "SaladLv", "MachineNachoLv", "NachoLv" };
	static readonly int[] ShopIds23 = { 1, 2, 3, 4, 5, 6, 8, 7, 10, 11, 16, 13, 12, 9, 15, 14 };

	static partial void RegisterShops () {
		Host.RegisterScene (4, "Upgrade1", () => Shop<DragProductUpgrade, SetInfoProduct, Product_Type> ("_type", ShopArrays1, ShopIds1, true));
		Host.RegisterScene (5, "Upgrade2", () => Shop<DragProductUpgrade1, SetInfoProduct1, Product_Type1> ("_type1", ShopArrays23, ShopIds23, false));
		Host.RegisterScene (8, "Upgrade3", () => Shop<DragProductUpgrade2, SetInfoProduct2, Product_Type2> ("_type1", ShopArrays23, ShopIds23, false));
	}

	/// <summary>
	/// Canvas/TopBar, Canvas/Back, Canvas/Items/&lt;kind&gt; (children by index: Lv0..Lv3, Lock, Max (child 5,
	/// the max marker), Price/Text, PriceAll/Coin, PriceAll/Gem), Canvas/Popup (Name, Txt1..Txt4, Upgrade,
	/// Close), Canvas/BgBlack, Canvas/BuyCoin, Canvas/BuyGem, Canvas/TutorialUpgrade.
	/// </summary>
	static void Shop<TSlot, TPopup, TKind> (string kindField, string[] arrays, int[] ids, bool tutorial)
		where TSlot : MonoBehaviour where TPopup : MonoBehaviour where TKind : struct, Enum {
		GameObject canvas = Obj ("Canvas");
		TopBarMap top = Add<TopBarMap> ("TopBar", canvas);
		top.txtCoins = Add<Text> ("Coins", top.gameObject);
		top.txtGems = Add<Text> ("Gems", top.gameObject);
		top.txtHeart = Add<Text> ("Hearts", top.gameObject);

		// The way back: the level popup's afterLoading, on a copy that stays closed in this scene.
		LevelScreen back = Add<LevelScreen> ("LevelScreen", canvas, false);
		Button ("Back", canvas, back, "afterLoading");

		GameObject bgBlack = Obj ("BgBlack", canvas, false);
		TPopup popup = Add<TPopup> ("Popup", canvas, false);
		GameObject p = popup.gameObject;
		Set (popup, "nameItem", Add<Text> ("Name", p));
		Set (popup, "bgBlack", bgBlack);
		Set (popup, "buyCoin", Obj ("BuyCoin", canvas, false));
		Set (popup, "buyGem", Obj ("BuyGem", canvas, false));
		Text[] txt = { Add<Text> ("Txt1", p), Add<Text> ("Txt2", p), Add<Text> ("Txt3", p), Add<Text> ("Txt4", p) };
		Button ("Upgrade", p, popup, "Upgrade");
		Button ("Close", p, popup, "Closed");

		GameObject items = Obj ("Items", canvas);
		Sprite enable = new Sprite { name = "price-enable" }, disable = new Sprite { name = "price-disable" };
		TKind[] kinds = Enum.GetValues<TKind> ();
		for (int k = 0; k < kinds.Length; k++) {
			TSlot slot = Add<TSlot> (kinds [k].ToString (), items);
			GameObject s = slot.gameObject;
			s.AddComponent<Image> ();
			GameObject[] lv = Objs ("Lv", 4, s);
			lv [3].SetActive (false);
			Set (slot, "iconLock", Obj ("Lock", s));
			Set (slot, arrays [k], new[] { lv [0], lv [1], lv [2], lv [3], Obj ("Max", s, false) });
			GameObject price = Add<Image> ("Price", s).gameObject;
			GameObject priceAll = Add<Image> ("PriceAll", s).gameObject;
			Set (slot, "objPrice", price);
			Set (slot, "objPriceAll", priceAll);
			Set (slot, "txtPrice", Add<Text> ("Text", price));
			Set (slot, "txtPriceCoin", Add<Text> ("Coin", priceAll));
			Set (slot, "txtPriceGem", Add<Text> ("Gem", priceAll));
			Set (slot, "txt1", txt [0]);
			Set (slot, "txt2", txt [1]);
			Set (slot, "txt3", txt [2]);
			Set (slot, "txt4", txt [3]);
			Set (slot, "enalbe", enable);
			Set (slot, "disable", disable);
			Set (slot, "popupInfo", p);
			Set (slot, "idProduct", ids [k]);
			Set (slot, kindField, kinds [k]);
		}

		if (tutorial)
			Obj ("Hand", Add<TutorialUpgrade> ("TutorialUpgrade", canvas).gameObject);
		Fill (canvas);
	}
}
