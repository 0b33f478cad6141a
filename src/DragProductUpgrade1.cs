/*
 * Shows one upgrade slot on a restaurant upgrade screen and opens its info popup. When the object
 * is enabled, it matches the slot's current rank between a PlayerPrefs key and a static
 * GameSetting field picked by _type1, turns the rank markers on or off, and loads the next rank's
 * row from CookingDataManager to get prices and an unlock level. LoadInfo writes that row into
 * fields that the lock check at the end of OnEnable and both click handlers read later, so
 * OnEnable must run before a click. OnPointerDown and ClickItem pass those values, plus per-rank
 * Index values fetched through ShowInfo, to the SetInfoProduct1 on popupInfo. updateState reruns
 * OnEnable to redraw the slot.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Implements IPointerDownHandler so that a press on this object's UI graphic opens the popup.
/// ClickItem offers the same path to callers that invoke it directly.
/// </summary>
public class DragProductUpgrade1 : MonoBehaviour, IPointerDownHandler
{

    [SerializeField]
    private GameObject[] Pan_BurritoLv;
    [SerializeField]
    private GameObject[] Pan_TacoLv;
    [SerializeField]
    private GameObject[] DishBurrito;
    [SerializeField]
    private GameObject[] DishTaco;
    [SerializeField]
    private GameObject[] BurritoLv;
    [SerializeField]
    private GameObject[] TacoLv;
    [SerializeField]
    private GameObject[] CheeseLv;
    [SerializeField]
    private GameObject[] MeatLv;
    [SerializeField]
    private GameObject[] GuacaoleLv;
    [SerializeField]
    private GameObject[] ChilliLv;
    [SerializeField]
    private GameObject[] YorgurtLv;
    [SerializeField]
    private GameObject[] SaladLv;
    [SerializeField]
    private GameObject[] MachineNachoLv;
    [SerializeField]
    private GameObject[] SodaLv;
    [SerializeField]
    private GameObject[] NachoLv;

    /// <summary>
    /// Only index 4 is ever touched, when the coke rank reaches 3, because the Coke case draws no
    /// per-rank markers.
    /// </summary>
    [SerializeField]
    private GameObject[] CokeLv;
    /// <summary>
    /// Shown when GameSetting.Num_Levels is below levelUnlock. While it is active in the hierarchy,
    /// both click handlers return before doing anything.
    /// </summary>
    [SerializeField]
    private GameObject iconLock;
    /// <summary>
    /// LoadInfo overwrites this with the next rank's unlock level. At max rank LoadInfo is not
    /// called, so the lock check uses whatever value the field last held.
    /// </summary>
    public int levelUnlock;

    private bool unlock;
    private string path = string.Empty;
    /// <summary>
    /// The data row's name from LoadInfo. It goes into the popup before the per-type switch may
    /// replace it with a fixed label.
    /// </summary>
    private string _nameItem;

    public GameObject popupInfo;
    /// <summary>
    /// Matched against the IdProduct column of the upgrade table, together with a rank, to pick a
    /// single row.
    /// </summary>
    public int idProduct = 0;
	[SerializeField]
	private Text txtPrice,txt1,txt2,txt3,txt4,txtPriceCoin,txtPriceGem;
	/// <summary>
	/// Placed on the Image of the parent of txtPrice and txtPriceCoin to show whether the slot is
	/// unlocked.
	/// </summary>
	public Sprite enalbe, disable;
	/// <summary>
	/// Single-price panel, shown when the next rank has no gem price.
	/// </summary>
	public GameObject objPrice;
	/// <summary>
	/// Coin-plus-gem panel, shown when priceGem is above zero. Both panels are hidden once the rank
	/// reaches 3.
	/// </summary>
	public GameObject objPriceAll;
	/// <summary>
	/// Taken from popupInfo on each click and kept here.
	/// </summary>
	private SetInfoProduct1 infoProduct;
	/// <summary>
	/// Selects which GameSetting rank, PlayerPrefs key and marker array every switch in this class
	/// uses. A value with no case makes each switch do nothing.
	/// </summary>
	public Product_Type1 _type1;
	/// <summary>
	/// The next rank's coin price from LoadInfo, written into txtPriceCoin for the two-currency
	/// panel.
	/// </summary>
	private int price;
	/// <summary>
	/// The next rank's gem price. A value above zero picks objPriceAll, and it is passed to the
	/// popup on click.
	/// </summary>
	private int priceGem;

    #region Upgrade
    #region Check level
    /// <summary>
    /// Runs each time the object becomes active, and also through updateState. Every case follows
    /// the same order: sync the rank, draw the markers, then load the next rank. That order makes
    /// priceGem and levelUnlock current before the panel choice and before the lock check after the
    /// switch.
    /// </summary>
    private void OnEnable()
    {
        switch (_type1)
        {
            case Product_Type1.Pan_Burrito:
                // If the key is missing, the current GameSetting value is saved as the starting
                // rank. Once the key exists, the saved value wins and overwrites GameSetting, so
                // other readers of GameSetting see the stored rank.
                if (!PlayerPrefs.HasKey("Pan1Up"))
                {
                    PlayerPrefs.SetInt("Pan1Up", GameSetting.Round_Pan_Num);
                }
                else
                {
                    GameSetting.Round_Pan_Num = PlayerPrefs.GetInt("Pan1Up");
                }
                // Running count: with Round_Pan_Num at 2, indices 0 and 1 turn on and index 2
                // turns off.
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Round_Pan_Num)
                        Pan_BurritoLv[i].SetActive(true);
                    else
                        Pan_BurritoLv[i].SetActive(false);
                }
                // Only ranks below 3 have a next rank to buy. LoadInfo is asked for rank+1, so
                // rank 2 loads the rank 3 row.
                if (GameSetting.Round_Pan_Num <3 )//Max lv = 3
                {
                    LoadInfo(idProduct, GameSetting.Round_Pan_Num + 1);
                        // A gem price above zero shows both costs in objPriceAll. Otherwise only
                        // the single-price objPrice is shown.
                        if (priceGem > 0) {
						txtPriceCoin.text = price.ToString ();
						txtPriceGem.text = priceGem.ToString ();
							objPriceAll.SetActive (true);
							objPrice.SetActive (false);
						} else {
							objPriceAll.SetActive (false);
							objPrice.SetActive (true);
						}
                }
                else
                {
								// At rank 3 or above nothing is for sale: both price panels are
								// hidden and marker index 4 is shown instead. LoadInfo is skipped,
								// so price, priceGem and levelUnlock keep earlier values.
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								Pan_BurritoLv [4].SetActive (true);
                }
                break;
            case Product_Type1.Pan_Taco:
                // Same flow as the round pan, using Square_Pan_Num and the Pan2Up key.
                if (!PlayerPrefs.HasKey("Pan2Up"))
                {
                    PlayerPrefs.SetInt("Pan2Up", GameSetting.Square_Pan_Num);
                }
                else
                {
                    GameSetting.Square_Pan_Num = PlayerPrefs.GetInt("Pan2Up");
                }
                // Running count of square pan markers, just like the round pan.
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Square_Pan_Num)
                        Pan_TacoLv[i].SetActive(true);
                    else
                        Pan_TacoLv[i].SetActive(false);
                }
                if (GameSetting.Square_Pan_Num < 3)
                {
									LoadInfo(idProduct, GameSetting.Square_Pan_Num + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}	
								}
                else
                {
                    objPriceAll.SetActive(false);
								objPrice.SetActive (false);
								Pan_TacoLv[4].SetActive(true);
                }
                break;
            case Product_Type1.Dish_Burrito:
                // This dish slot pairs the Disk1Up key with the Dish_Bugger_Num field. Its markers
                // are a running count like the pans.
                if (!PlayerPrefs.HasKey("Disk1Up"))
                {
                    PlayerPrefs.SetInt("Disk1Up", GameSetting.Dish_Bugger_Num);
                }
                else
                {
                    GameSetting.Dish_Bugger_Num = PlayerPrefs.GetInt("Disk1Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Dish_Bugger_Num)
                        DishBurrito[i].SetActive(true);
                    else
                        DishBurrito[i].SetActive(false);
                }
                // Below rank 3 this loads the next dish rank, then picks the price panel by its
                // gem price.
                if (GameSetting.Dish_Bugger_Num < 3)
                {
									LoadInfo(idProduct, GameSetting.Dish_Bugger_Num + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
                    objPriceAll.SetActive(false);
								objPrice.SetActive (false);
                    DishBurrito[4].SetActive(true);
                }
                break;
            case Product_Type1.Dish_Taco:
                // This dish slot pairs the Disk2Up key with Dish_Hotdog_Num.
                if (!PlayerPrefs.HasKey("Disk2Up"))
                {
                    PlayerPrefs.SetInt("Disk2Up", GameSetting.Dish_Hotdog_Num);
                }
                else
                {
                    GameSetting.Dish_Hotdog_Num = PlayerPrefs.GetInt("Disk2Up");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Dish_Hotdog_Num)
                        DishTaco[i].SetActive(true);
                    else
                        DishTaco[i].SetActive(false);
                }
                if (GameSetting.Dish_Hotdog_Num < 3)
                {
									LoadInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
                    objPriceAll.SetActive(false);
								objPrice.SetActive (false);
                    DishTaco[4].SetActive(true);
                }
                break;
            case Product_Type1.Burrito:
                // The ingredient cases start here. Their markers show one image for the exact rank
                // instead of a running count.
                if (!PlayerPrefs.HasKey("BurritoUp"))
                {
					PlayerPrefs.SetInt("BurritoUp", GameSetting.BurritoUp);
                }
                else
                {
					GameSetting.BurritoUp = PlayerPrefs.GetInt("BurritoUp");
                }
                for (int i = 0; i < 3; i++)
                {
					// With BurritoUp at 0, i never equals -1, so all three markers turn off. With
					// BurritoUp at 3, only index 2 stays on, and index 4 is added below.
					if (i == GameSetting.BurritoUp - 1)
                        BurritoLv[i].SetActive(true);
                    else
                        BurritoLv[i].SetActive(false);
                }
                if (GameSetting.BurritoUp < 3)
                {
									LoadInfo(idProduct, GameSetting.BurritoUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								BurritoLv [4].SetActive (true);
                }
                break;
            case Product_Type1.Taco:
                if (!PlayerPrefs.HasKey("TacoUp"))
                {
					PlayerPrefs.SetInt("TacoUp", GameSetting.TacoUp);
                }
                else
                {
					GameSetting.TacoUp = PlayerPrefs.GetInt("TacoUp");
                }
                for (int i = 0; i < 3; i++)
                {
					// The test i <= TacoUp - 1 is the same as i < TacoUp, so the Taco markers
					// accumulate like the pans.
					if (i <= GameSetting.TacoUp - 1)
                        TacoLv[i].SetActive(true);
                    else
                        TacoLv[i].SetActive(false);
                }

                if (GameSetting.TacoUp < 3)
                {
									LoadInfo(idProduct, GameSetting.TacoUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
                    objPriceAll.SetActive(false);
								objPrice.SetActive (false);
                    TacoLv[4].SetActive(true);
                }
                break;
            case Product_Type1.Meat:
                // The Meat slot keeps its rank in the Meat2Up key and the field of the same name.
                if (!PlayerPrefs.HasKey("Meat2Up"))
                {
					PlayerPrefs.SetInt("Meat2Up", GameSetting.Meat2Up);
                }
                else
                {
					GameSetting.Meat2Up = PlayerPrefs.GetInt("Meat2Up");
                }
                for (int i = 0; i < 3; i++)
                {
                if (i == GameSetting.Meat2Up - 1)
                        MeatLv[i].SetActive(true);
                    else
                        MeatLv[i].SetActive(false);
                }
                // Marker index 4 is added at rank 3. Index 2 also stays on, because it equals
                // rank-1.
                if (GameSetting.Meat2Up < 3)
                {
									LoadInfo(idProduct, GameSetting.Meat2Up + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								MeatLv [4].SetActive (true);

                }
                break;
            case Product_Type1.Cheese:
                // Same single-marker flow as the other ingredients, using Cheese2Up.
                if (!PlayerPrefs.HasKey("Cheese2Up"))
                {
					PlayerPrefs.SetInt("Cheese2Up", GameSetting.Cheese2Up);
                }
                else
                {
					GameSetting.Cheese2Up = PlayerPrefs.GetInt("Cheese2Up");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.Cheese2Up - 1)
                        CheeseLv[i].SetActive(true);
                    else
                        CheeseLv[i].SetActive(false);
                }
                if (GameSetting.Cheese2Up < 3)
                {
									LoadInfo(idProduct, GameSetting.Cheese2Up + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
                    CheeseLv[4].SetActive(true);
                }
                break;
            case Product_Type1.Guacaole:
                // Logs the static value before it is matched with PlayerPrefs, so the log can
                // differ from the rank used below.
                print("GameSetting.GuacaoleUp =" + GameSetting.GuacaoleUp);
                if (!PlayerPrefs.HasKey("GuacaoleUp"))
                {
					PlayerPrefs.SetInt("GuacaoleUp", GameSetting.GuacaoleUp);
                }
                else
                {
					GameSetting.GuacaoleUp = PlayerPrefs.GetInt("GuacaoleUp");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.GuacaoleUp - 1)
                        GuacaoleLv[i].SetActive(true);
                    else
                        GuacaoleLv[i].SetActive(false);
                }
                if (GameSetting.GuacaoleUp < 3)
                {
									LoadInfo(idProduct, GameSetting.GuacaoleUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								GuacaoleLv [4].SetActive (true);

                }
                break;
            case Product_Type1.Chilli:
                if (!PlayerPrefs.HasKey("ChilliUp"))
                {
					PlayerPrefs.SetInt("ChilliUp", GameSetting.ChilliUp);
                }
                else
                {
					GameSetting.ChilliUp = PlayerPrefs.GetInt("ChilliUp");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.ChilliUp - 1)
                        ChilliLv[i].SetActive(true);
                    else
                        ChilliLv[i].SetActive(false);
                }
                if (GameSetting.ChilliUp < 3)
                {
									LoadInfo(idProduct, GameSetting.ChilliUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								ChilliLv [4].SetActive (true);
                }
                break;
            case Product_Type1.Coke:
                // Coke syncs its rank like the others but draws no per-rank markers.
                if (!PlayerPrefs.HasKey("CokeUp"))
                {
					PlayerPrefs.SetInt("CokeUp", GameSetting.CokeUp);
                }
                else
                {
					GameSetting.CokeUp = PlayerPrefs.GetInt("CokeUp");
                }
                // Coke has no indicator array and no price panel toggling. Below rank 3 only the
                // next-rank data is loaded, which sets the price text and levelUnlock.
                if (GameSetting.CokeUp < 3)
                {
									LoadInfo(idProduct, GameSetting.CokeUp + 1);
                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								CokeLv [4].SetActive (true);
                }
                break;
            case Product_Type1.Soda:
                // The Soda slot uses the Soda2Up key and field.
                if (!PlayerPrefs.HasKey("Soda2Up"))
                {
					PlayerPrefs.SetInt("Soda2Up", GameSetting.Soda2Up);
                }
                else
                {
					GameSetting.Soda2Up = PlayerPrefs.GetInt("Soda2Up");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.Soda2Up - 1)
                        SodaLv[i].SetActive(true);
                    else
                        SodaLv[i].SetActive(false);
                }
                if (GameSetting.Soda2Up < 3)
                {
									LoadInfo(idProduct, GameSetting.Soda2Up + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								SodaLv [4].SetActive (true);
                }
                break;
            case Product_Type1.Yorgurt:
                // Same single-marker flow, using YorgurtUp.
                if (!PlayerPrefs.HasKey("YorgurtUp"))
                {
					PlayerPrefs.SetInt("YorgurtUp", GameSetting.YorgurtUp);
                }
                else
                {
					GameSetting.YorgurtUp = PlayerPrefs.GetInt("YorgurtUp");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.YorgurtUp - 1)
                        YorgurtLv[i].SetActive(true);
                    else
                        YorgurtLv[i].SetActive(false);
                }
                if (GameSetting.YorgurtUp < 3)
                {
									LoadInfo(idProduct, GameSetting.YorgurtUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								YorgurtLv [4].SetActive (true);
                }
                break;
            case Product_Type1.Salad:
                // Same single-marker flow, using SaladUp.
                if (!PlayerPrefs.HasKey("SaladUp"))
                {
					PlayerPrefs.SetInt("SaladUp", GameSetting.SaladUp);
                }
                else
                {
					GameSetting.SaladUp = PlayerPrefs.GetInt("SaladUp");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.SaladUp - 1)
                        SaladLv[i].SetActive(true);
                    else
                        SaladLv[i].SetActive(false);
                }
                if (GameSetting.SaladUp < 3)
                {
									LoadInfo(idProduct, GameSetting.SaladUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
									objPriceAll.SetActive (false);
									objPrice.SetActive (false);
									SaladLv [4].SetActive (true);

                }
                break;
            case Product_Type1.MachineNacho:
                // This machine slot draws single markers like the ingredients, but its popup shows
                // rank numbers like the pans.
                if (!PlayerPrefs.HasKey("MachineNachoUp"))
                {
					PlayerPrefs.SetInt("MachineNachoUp", GameSetting.MachineNachoUp);
                }
                else
                {
					GameSetting.MachineNachoUp = PlayerPrefs.GetInt("MachineNachoUp");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.MachineNachoUp - 1)
                        MachineNachoLv[i].SetActive(true);
                    else
                        MachineNachoLv[i].SetActive(false);
                }
                if (GameSetting.MachineNachoUp < 3)
                {
									LoadInfo(idProduct, GameSetting.MachineNachoUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								MachineNachoLv [4].SetActive (true);
                }
                break;
            case Product_Type1.Nacho:
                // The last case, using NachoUp, follows the same single-marker flow.
                if (!PlayerPrefs.HasKey("NachoUp"))
                {
					PlayerPrefs.SetInt("NachoUp", GameSetting.NachoUp);
                }
                else
                {
					GameSetting.NachoUp = PlayerPrefs.GetInt("NachoUp");
                }
                for (int i = 0; i < 3; i++)
                {
					if (i == GameSetting.NachoUp - 1)
                        NachoLv[i].SetActive(true);
                    else
                        NachoLv[i].SetActive(false);
                }
                if (GameSetting.NachoUp < 3)
                {
									LoadInfo(idProduct, GameSetting.NachoUp + 1);
								if (priceGem > 0) {
									txtPriceCoin.text = price.ToString ();
									txtPriceGem.text = priceGem.ToString ();
									objPriceAll.SetActive (true);
									objPrice.SetActive (false);
								} else {
									objPriceAll.SetActive (false);
									objPrice.SetActive (true);
								}                }
                else
                {
								objPriceAll.SetActive (false);
								objPrice.SetActive (false);
								NachoLv [4].SetActive (true);
                }
                break;
        }
		// Uses levelUnlock from the latest LoadInfo. For example, Num_Levels 5 against levelUnlock
		// 6 keeps the lock, while 6 against 6 clears it. Both price backgrounds are changed no
		// matter which panel is visible.
		if (GameSetting.Num_Levels >= levelUnlock) {
			iconLock.SetActive (false);
			// Assumes the parents of txtPrice and txtPriceCoin each carry an Image component.
			txtPrice.transform.parent.GetComponent<Image> ().sprite = enalbe;
			txtPriceCoin.transform.parent.GetComponent<Image> ().sprite = enalbe;
		} else {
			iconLock.SetActive (true);
			txtPrice.transform.parent.GetComponent<Image> ().sprite = disable;
			txtPriceCoin.transform.parent.GetComponent<Image> ().sprite = disable;
		}
    }
    #endregion

    #region on Click
    /// <summary>
    /// Takes the first upgrade row whose IdProduct and Rank, converted to int, equal id and index.
    /// First throws InvalidOperationException when no row matches, so every product needs rows up
    /// to rank 3. Copies the row into the fields that OnEnable and both click handlers read.
    /// </summary>
    protected void LoadInfo (int id, int index){
		UpgradeRestaurant2 info = CookingDataManager.Data.UpgradeRestaurant2.First ((UpgradeRestaurant2 x) => Convert.ToInt32 (x.IdProduct) == id && Convert.ToInt32 (x.Rank) == index);
		txtPrice.text = info.Price;
		// Price is both shown as text and converted. A string Convert.ToInt32 cannot read throws
		// FormatException and stops OnEnable partway.
		price = Convert.ToInt32 (info.Price);
		priceGem = Convert.ToInt32 (info.PriceGem);
		// This is the value the lock check after OnEnable's switch compares with Num_Levels.
		levelUnlock = Convert.ToInt32 (info.levelUnlock);
		_nameItem = info.NameItem;
    }
    /// <summary>
    /// Opens the info popup for the next upgrade of this slot. The two guards return before any
    /// sound or popup, so a locked slot, or one whose sixth child is active, ignores presses.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (iconLock.activeInHierarchy == true)
        {
            return;
        }
        // Needs at least six children. GetChild with an index past the end throws.
        if (transform.GetChild(5).gameObject.activeInHierarchy == true)
        {
            return;
        }
        SoundManager.instance.SoundButtonClick();
		popupInfo.SetActive(true);
		infoProduct = popupInfo.GetComponent<SetInfoProduct1> ();
		// The price comes from the displayed text rather than the price field, so txtPrice must
		// hold a plain integer or int.Parse throws. In the usual flow, both come from the same
		// LoadInfo call.
		infoProduct._price = int.Parse (txtPrice.text);
		infoProduct._priceGem = priceGem;
		infoProduct.idProductItem = idProduct;
		// Name from the data row. Most cases below replace it with a fixed label. Coke, which sets
		// no label, keeps it.
		infoProduct.nameItem.text = _nameItem;
        switch (_type1)
        {
			// Pan-style cases put rank numbers in txt1 and txt2 and the rows' Index values in txt3
			// and txt4. At rank 1, txt1 is 1, txt2 is 2, txt3 gets the rank 1 Index, txt4 the rank
			// 2 Index, and setNew is txt4 parsed.
			case Product_Type1.Pan_Burrito:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Pizza Pan";
				txt1.text = GameSetting.Round_Pan_Num.ToString();
				txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
				ShowInfo(idProduct,GameSetting.Round_Pan_Num, txt3);
				ShowInfo (idProduct, GameSetting.Round_Pan_Num + 1, txt4);
				// setNew is parsed from the text just written, so the Index column of that row
				// must be an integer string.
				infoProduct.setNew = int.Parse (txt4.text);
                break;
            case Product_Type1.Pan_Taco:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Meat Pan";
				txt1.text = GameSetting.Square_Pan_Num.ToString();
				txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
				ShowInfo(idProduct,GameSetting.Square_Pan_Num, txt3);
				ShowInfo(idProduct,GameSetting.Square_Pan_Num + 1, txt4);
				infoProduct.setNew = int.Parse (txt4.text);
                break;
            // Dish cases fill only txt1 and txt2 and never assign setNew, so the popup keeps
            // whatever setNew it already held.
            case Product_Type1.Dish_Burrito:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Pizza tabletop";
				ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
				ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
                break;
            case Product_Type1.Dish_Taco:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Spaghetti tabletop";
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
				ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);
                break;
            case Product_Type1.Burrito:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Pizza Dough";
                // At rank 0 the current-rank lookup is skipped and 0 is shown, so no rank 0 row is
                // needed. The next-rank lookup below always runs.
                if (GameSetting.BurritoUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.BurritoUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                // Needs a row for BurritoUp + 1. First throws if the table has none.
                ShowInfo(idProduct, GameSetting.BurritoUp + 1, txt2);
				// For ingredients the new value comes from txt2, the next rank's Index, instead of
				// txt4 as in the pan-style cases.
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            case Product_Type1.Taco:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Spaghetti";
                if (GameSetting.TacoUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.TacoUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.TacoUp + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            case Product_Type1.Meat:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Meat";
                if (GameSetting.Meat2Up > 0)
                {
                    ShowInfo(idProduct, GameSetting.Meat2Up, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                // Same pattern: the current rank's Index, or 0 at rank 0, then the next rank's
                // Index, which becomes setNew.
                ShowInfo(idProduct, GameSetting.Meat2Up + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            case Product_Type1.Cheese:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Cheese";
                if (GameSetting.Cheese2Up > 0)
                {
					ShowInfo(idProduct, GameSetting.Cheese2Up, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
				ShowInfo(idProduct, GameSetting.Cheese2Up + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            case Product_Type1.Guacaole:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Salami";
                if (GameSetting.GuacaoleUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.GuacaoleUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
				ShowInfo(idProduct, GameSetting.GuacaoleUp + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            case Product_Type1.Chilli:

				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Ketchup";
                if (GameSetting.ChilliUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.ChilliUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
				ShowInfo(idProduct, GameSetting.ChilliUp + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            // Coke uses the pan layout but sets no display name, so nameItem keeps the data row
            // name.
            case Product_Type1.Coke:
				infoProduct._typeName = _type1;
				txt1.text = GameSetting.CokeUp.ToString();
				txt2.text = (GameSetting.CokeUp + 1).ToString();
				ShowInfo(idProduct, GameSetting.CokeUp, txt3);
				ShowInfo (idProduct, GameSetting.CokeUp + 1, txt4);
				infoProduct.setNew = int.Parse (txt4.text);
                break;
            case Product_Type1.Soda:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Juice";

                // Same ingredient pattern for the Soda rank.
                if (GameSetting.Soda2Up > 0)
                {
                    ShowInfo(idProduct, GameSetting.Soda2Up, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
				ShowInfo(idProduct, GameSetting.Soda2Up + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            case Product_Type1.Yorgurt:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Olives";
                if (GameSetting.YorgurtUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.YorgurtUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
				ShowInfo(idProduct, GameSetting.YorgurtUp + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            case Product_Type1.Salad:
				infoProduct.nameItem.text = "Mushroom";
				infoProduct._typeName = _type1;
                if (GameSetting.SaladUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.SaladUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
				ShowInfo(idProduct, GameSetting.SaladUp + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
            // The machine slot uses the pan layout: rank numbers in txt1 and txt2, Index values in
            // txt3 and txt4.
            case Product_Type1.MachineNacho:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Tortellini Cooker";
				txt1.text = GameSetting.MachineNachoUp.ToString();
				txt2.text = (GameSetting.MachineNachoUp + 1).ToString();
				ShowInfo(idProduct, GameSetting.MachineNachoUp, txt3);
				ShowInfo (idProduct, GameSetting.MachineNachoUp + 1, txt4);
				infoProduct.setNew = int.Parse (txt4.text);
                break;
            case Product_Type1.Nacho:
				infoProduct._typeName = _type1;
				infoProduct.nameItem.text = "Tortellini";
                if (GameSetting.NachoUp > 0)
                {
                    ShowInfo(idProduct, GameSetting.NachoUp, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
				ShowInfo(idProduct, GameSetting.NachoUp + 1, txt2);
				infoProduct.setNew = int.Parse (txt2.text);
                break;
        }
    }
    /// <summary>
    /// Redraws markers, prices and the lock without toggling the object. OnEnable copies an
    /// existing PlayerPrefs value over GameSetting, so a new rank must be saved under its key
    /// before this call, or the old rank comes back.
    /// </summary>
    public void updateState(){
        OnEnable();
    }
    /// <summary>
    /// Same guards and popup filling as OnPointerDown, but without the fixed display names, so
    /// nameItem keeps the data row name.
    /// </summary>
    public void ClickItem()
    {
        if (iconLock.activeInHierarchy==true)
        {
            return;
        }
        if (transform.GetChild(5).gameObject.activeInHierarchy == true)
        {
            return;
        }
        // Past the guards, the flow matches OnPointerDown step for step, from the sound to the
        // fields passed to the popup.
        SoundManager.instance.SoundButtonClick();
		popupInfo.SetActive(true);
		infoProduct = popupInfo.GetComponent<SetInfoProduct1> ();
		infoProduct._price = int.Parse (txtPrice.text);
		infoProduct._priceGem = priceGem;
		infoProduct.idProductItem = idProduct;
		infoProduct.nameItem.text = _nameItem;
        switch (_type1)
        {
		// The pan-style cases fill txt1 to txt4 and setNew exactly as in OnPointerDown.
		case Product_Type1.Pan_Burrito:
			infoProduct._typeName = _type1;
			txt1.text = GameSetting.Round_Pan_Num.ToString();
			txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
			ShowInfo(idProduct,GameSetting.Round_Pan_Num, txt3);
			ShowInfo (idProduct, GameSetting.Round_Pan_Num + 1, txt4);
			infoProduct.setNew = int.Parse (txt4.text);
			break;
		case Product_Type1.Pan_Taco:
			infoProduct._typeName = _type1;
			txt1.text = GameSetting.Square_Pan_Num.ToString();
			txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
			ShowInfo(idProduct,GameSetting.Square_Pan_Num, txt3);
			ShowInfo(idProduct,GameSetting.Square_Pan_Num + 1, txt4);
			infoProduct.setNew = int.Parse (txt4.text);
			break;
		// The dish cases again fill only txt1 and txt2 and leave setNew unchanged.
		case Product_Type1.Dish_Burrito:
			infoProduct._typeName = _type1;
			ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
			ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
			break;
		case Product_Type1.Dish_Taco:
			infoProduct._typeName = _type1;
			ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
			ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);
			break;
		case Product_Type1.Burrito:
			infoProduct._typeName = _type1;
			// At rank 0 the current-rank lookup is skipped, so only the next-rank row has to
			// exist.
			if (GameSetting.BurritoUp > 0)
			{
				ShowInfo(idProduct, GameSetting.BurritoUp, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.BurritoUp + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.Taco:
			infoProduct._typeName = _type1;
			if (GameSetting.TacoUp > 0)
			{
				ShowInfo(idProduct, GameSetting.TacoUp, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.TacoUp + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.Meat:
			infoProduct._typeName = _type1;
			if (GameSetting.Meat2Up > 0)
			{
				ShowInfo(idProduct, GameSetting.Meat2Up, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.Meat2Up + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.Cheese:
			infoProduct._typeName = _type1;
			if (GameSetting.Cheese2Up > 0)
			{
				ShowInfo(idProduct, GameSetting.Cheese2Up, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.Cheese2Up + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.Guacaole:
			infoProduct._typeName = _type1;
			if (GameSetting.GuacaoleUp > 0)
			{
				ShowInfo(idProduct, GameSetting.GuacaoleUp, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.GuacaoleUp + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.Chilli:
			infoProduct._typeName = _type1;
			if (GameSetting.ChilliUp > 0)
			{
				ShowInfo(idProduct, GameSetting.ChilliUp, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.ChilliUp + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		// Coke keeps the row name here as well, and takes setNew from txt4.
		case Product_Type1.Coke:
			infoProduct._typeName = _type1;
			txt1.text = GameSetting.CokeUp.ToString();
			txt2.text = (GameSetting.CokeUp + 1).ToString();
			ShowInfo(idProduct, GameSetting.CokeUp, txt3);
			ShowInfo (idProduct, GameSetting.CokeUp + 1, txt4);
			infoProduct.setNew = int.Parse (txt4.text);
			break;
		case Product_Type1.Soda:
			infoProduct._typeName = _type1;
			if (GameSetting.Soda2Up > 0)
			{
				ShowInfo(idProduct, GameSetting.Soda2Up, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.Soda2Up + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.Yorgurt:
			infoProduct._typeName = _type1;
			if (GameSetting.YorgurtUp > 0)
			{
				ShowInfo(idProduct, GameSetting.YorgurtUp, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.YorgurtUp + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.Salad:
			infoProduct._typeName = _type1;
			if (GameSetting.SaladUp > 0)
			{
				ShowInfo(idProduct, GameSetting.SaladUp, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.SaladUp + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
		case Product_Type1.MachineNacho:
			infoProduct._typeName = _type1;
			txt1.text = GameSetting.MachineNachoUp.ToString();
			txt2.text = (GameSetting.MachineNachoUp + 1).ToString();
			ShowInfo(idProduct, GameSetting.MachineNachoUp, txt3);
			ShowInfo (idProduct, GameSetting.MachineNachoUp + 1, txt4);
			infoProduct.setNew = int.Parse (txt4.text);
			break;
		// Same ingredient pattern as above for the Nacho rank.
		case Product_Type1.Nacho:
			infoProduct._typeName = _type1;
			if (GameSetting.NachoUp > 0)
			{
				ShowInfo(idProduct, GameSetting.NachoUp, txt1);
			}
			else
			{
				txt1.text = "0";
			}
			ShowInfo(idProduct, GameSetting.NachoUp + 1, txt2);
			infoProduct.setNew = int.Parse (txt2.text);
			break;
        }
    }
    /// <summary>
    /// Uses the same id-and-rank lookup as LoadInfo but writes only the row's Index column into the
    /// given Text, leaving prices and levelUnlock as they are. If no row matches, First throws and
    /// the caller's remaining popup fields are left unset.
    /// </summary>
    protected void ShowInfo(int id, int index, Text txt)
    {
        UpgradeRestaurant2 data = CookingDataManager.Data.UpgradeRestaurant2.First((UpgradeRestaurant2 x) => Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
        txt.text = data.Index;
    }
    #endregion
    #endregion
}
