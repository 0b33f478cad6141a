/*
 * Drives one upgrade slot in a shop screen. When the object is enabled, it reconciles a saved rank
 * for its product type between PlayerPrefs and a GameSetting static, shows that rank's markers,
 * and looks up the next rank's row in CookingDataManager.Data.UpgradeRestaurant3 to fill in the
 * price, unlock level and item name. A lock check then compares GameSetting.Num_Levels with that
 * unlock level. A pointer press or a ClickItem call opens popupInfo, unless the lock overlay or
 * child 5 is showing, and copies the price, gem price, id, type and per-rank Index values into its
 * SetInfoProduct2. Clicks reuse the price text that OnEnable last loaded, so a rank change reaches
 * the popup only after OnEnable or updateState runs again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

/// <summary>
/// IPointerDownHandler makes the EventSystem call OnPointerDown when a pointer presses this
/// object's raycast target. ClickItem is a second entry point with the same guards.
/// </summary>
public class DragProductUpgrade2 : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Round pan markers. OnEnable turns elements 0 to 2 on or off and, at rank 3 or above, turns
    /// element 4 on, so this array and every other marker array touched that way needs at least
    /// five entries.
    /// </summary>
    [SerializeField]
    private GameObject[] Pan_BurritoLv;
    /// <summary>
    /// Square pan markers, shown cumulatively like Pan_BurritoLv.
    /// </summary>
    [SerializeField]
    private GameObject[] Pan_TacoLv;

    /// <summary>
    /// Shown cumulatively: every element below the saved Dish_Bugger_Num count is on.
    /// </summary>
    [SerializeField]
    private GameObject[] DishBurrito;
    /// <summary>
    /// Shown cumulatively from GameSetting.Dish_Hotdog_Num.
    /// </summary>
    [SerializeField]
    private GameObject[] DishTaco;
    /// <summary>
    /// Unlike the pan and dish arrays, only the single element at index rank − 1 is on, so rank 2
    /// lights element 1 alone.
    /// </summary>
    [SerializeField]
    private GameObject[] BurritoLv;
    /// <summary>
    /// Shown cumulatively, because the Taco case tests i &lt;= rank − 1 rather than equality.
    /// </summary>
    [SerializeField]
    private GameObject[] TacoLv;
    /// <summary>
    /// Single-marker array driven by Cheese2Up2.
    /// </summary>
    [SerializeField]
    private GameObject[] CheeseLv;
    /// <summary>
    /// Single-marker array driven by Meat2Up2.
    /// </summary>
    [SerializeField]
    private GameObject[] MeatLv;
    /// <summary>
    /// Single-marker array driven by GuacaoleUp2.
    /// </summary>
    [SerializeField]
    private GameObject[] GuacaoleLv;
    /// <summary>
    /// Single-marker array driven by ChilliUp2.
    /// </summary>
    [SerializeField]
    private GameObject[] ChilliLv;
    /// <summary>
    /// Single-marker array driven by YorgurtUp2.
    /// </summary>
    [SerializeField]
    private GameObject[] YorgurtLv;
    /// <summary>
    /// Single-marker array driven by SaladUp2.
    /// </summary>
    [SerializeField]
    private GameObject[] SaladLv;
    /// <summary>
    /// Single-marker array driven by NachoUp2.
    /// </summary>
    [SerializeField]
    private GameObject[] NachoLv;
    /// <summary>
    /// Single-marker array driven by Soda2Up2.
    /// </summary>
    [SerializeField]
    private GameObject[] SodaLv;
    /// <summary>
    /// Single-marker array driven by MachineNachoUp2.
    /// </summary>
    [SerializeField]
    private GameObject[] MachineNachoLv;
    /// <summary>
    /// Only element 4 is read, when CokeUp reaches 3; the Coke case has no rank-marker loop.
    /// </summary>
    [SerializeField]
    private GameObject[] CokeLv;
    /// <summary>
    /// Lock overlay. Its active state is the first guard in both click handlers, so a locked slot
    /// ignores presses.
    /// </summary>
    [SerializeField]
    private GameObject iconLock;
    /// <summary>
    /// Public, but OnEnable overwrites it through LoadInfo whenever the rank is below 3. At rank 3
    /// or above it keeps whatever value it last held, and the lock check uses that value.
    /// </summary>
    public int levelUnlock;
    bool unlock;
    /// <summary>
    /// Item name from the data row of the next rank. The popup shows it unchanged from ClickItem
    /// and for Coke, but OnPointerDown replaces it with a fixed label for the other types.
    /// </summary>
    string _nameItem;

    /// <summary>
    /// Popup that both click handlers activate. It must carry a SetInfoProduct2 component, because
    /// GetComponent is dereferenced right away.
    /// </summary>
    public GameObject popupInfo;
    /// <summary>
    /// Matched against the IdProduct column of UpgradeRestaurant3 rows, together with a rank, in
    /// LoadInfo and ShowInfo.
    /// </summary>
    public int idProduct;
    /// <summary>
    /// Holds the raw Price string of the next rank. Click handlers int.Parse it back into the
    /// popup's _price, and its parent must have an Image for the lock sprite swap.
    /// </summary>
    [SerializeField]
    private Text txtPrice;
    /// <summary>
    /// Its use depends on the type. For pans, Coke and MachineNacho, txt1 and txt2 show the current
    /// and next rank numbers. For the other types they show the Index values of those ranks.
    /// </summary>
    [SerializeField]
    private Text txt1;
    [SerializeField]
    private Text txt2;
    /// <summary>
    /// Filled only for pans, Coke and MachineNacho, with the Index value of the current rank.
    /// </summary>
    [SerializeField]
    private Text txt3;
    /// <summary>
    /// Next rank's Index for pans, Coke and MachineNacho. For those types setNew is parsed from
    /// this text.
    /// </summary>
    [SerializeField]
    private Text txt4;
    /// <summary>
    /// Coin price text on the dual-currency panel. Its parent Image also takes the lock sprite,
    /// even for types that never show that panel.
    /// </summary>
    [SerializeField]
    private Text txtPriceCoin;
    /// <summary>
    /// Gem price text, written only when the next rank has a gem price above zero.
    /// </summary>
    [SerializeField]
    private Text txtPriceGem;

    /// <summary>
    /// Sprite applied to both price backgrounds when the player's level meets levelUnlock.
    /// </summary>
    public Sprite enalbe;
    /// <summary>
    /// Sprite applied to both price backgrounds while the slot is still locked.
    /// </summary>
    public Sprite disable;
    /// <summary>
    /// Coin-only price panel, shown below rank 3 when priceGem is 0 or less.
    /// </summary>
    public GameObject objPrice;
    /// <summary>
    /// Coin-plus-gem price panel, shown below rank 3 when priceGem is positive.
    /// </summary>
    public GameObject objPriceAll;

    /// <summary>
    /// Cached anew on every click from popupInfo.GetComponent. It is never read outside the click
    /// handlers.
    /// </summary>
    private SetInfoProduct2 infoProduct;
    /// <summary>
    /// Picks the OnEnable and click branches. A value that matches no case skips straight to the
    /// lock check in OnEnable and leaves only the shared popup fields set on click.
    /// </summary>
    public Product_Type2 _type1;
    /// <summary>
    /// Parsed next-rank coin price. It feeds only txtPriceCoin; the popup's _price comes from
    /// txtPrice.text instead.
    /// </summary>
    int price;
    /// <summary>
    /// Parsed next-rank gem price. It chooses between the two price panels and is passed to the
    /// popup as _priceGem.
    /// </summary>
    int priceGem;

    string path = string.Empty;

    /// <summary>
    /// Runs every time the object becomes active, and through updateState. The switch must come
    /// before the lock check, because LoadInfo inside it sets the levelUnlock that the check
    /// compares.
    /// </summary>
    void OnEnable()
    {
        // Each case follows the same order: sync the rank with PlayerPrefs, set the markers, then
        // either load the next rank's row and choose a price panel, or at rank 3 hide both panels
        // and show marker 4.
        switch (_type1)
        {
            case Product_Type2.Pan_Burrito:
                // On first run the current GameSetting value is written as the saved rank.
                // Afterwards the saved value overrides the static, so ranks persist across
                // sessions.
                if (!PlayerPrefs.HasKey("Pan1Up2"))
                {
                    PlayerPrefs.SetInt("Pan1Up2", GameSetting.Round_Pan_Num);
                }
                else
                {
                    GameSetting.Round_Pan_Num = PlayerPrefs.GetInt("Pan1Up2");
                }

                // Cumulative markers. With Round_Pan_Num 2, elements 0 and 1 are on and element 2
                // is off. With 0, all three are off.
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Round_Pan_Num)
                        Pan_BurritoLv[i].SetActive(true);
                    else
                        Pan_BurritoLv[i].SetActive(false);
                }

                // Rank 3 is the top. Below it the row for rank + 1 is loaded, so rank 1 fetches
                // the rank 2 price and unlock level.
                if (GameSetting.Round_Pan_Num < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.Round_Pan_Num + 1);

                    // A positive gem price switches to the panel that shows both currencies.
                    // Otherwise only the coin panel stays, which displays txtPrice as set by
                    // LoadInfo.
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {

                    // At the top rank neither price panel is shown, and txtPrice keeps the last
                    // value that was loaded into it.
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    Pan_BurritoLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Pan_Taco:
                // Same flow as the round pan, persisted under "Pan2Up2" into
                // GameSetting.Square_Pan_Num.
                if (!PlayerPrefs.HasKey("Pan2Up2"))
                {
                    PlayerPrefs.SetInt("Pan2Up2", GameSetting.Square_Pan_Num);
                }
                else
                {
                    GameSetting.Square_Pan_Num = PlayerPrefs.GetInt("Pan2Up2");
                }

                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Square_Pan_Num)
                        Pan_TacoLv[i].SetActive(true);
                    else
                        Pan_TacoLv[i].SetActive(false);
                }

                // Example: Square_Pan_Num 3 skips the lookup and lights Pan_TacoLv[4].
                if (GameSetting.Square_Pan_Num < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.Square_Pan_Num + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {

                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    Pan_TacoLv[4].SetActive(true);
                }
                break;



            case Product_Type2.Dish_Burrito:
                // The dish rank is saved under "Disk1Up2" and mirrored into
                // GameSetting.Dish_Bugger_Num.
                if (!PlayerPrefs.HasKey("Disk1Up2"))
                {
                    PlayerPrefs.SetInt("Disk1Up2", GameSetting.Dish_Bugger_Num);
                }
                else
                {
                    GameSetting.Dish_Bugger_Num = PlayerPrefs.GetInt("Disk1Up2");
                }

                // Cumulative, like the pans: Dish_Bugger_Num 1 lights only DishBurrito[0].
                for (int i = 0; i < 3; i++)
                {
                    if (i < GameSetting.Dish_Bugger_Num)
                        DishBurrito[i].SetActive(true);
                    else
                        DishBurrito[i].SetActive(false);
                }

                if (GameSetting.Dish_Bugger_Num < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.Dish_Bugger_Num + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();

                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {

                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    DishBurrito[4].SetActive(true);
                }
                break;

            case Product_Type2.Dish_Taco:
                // Saved under "Disk2Up2" and mirrored into GameSetting.Dish_Hotdog_Num.
                if (!PlayerPrefs.HasKey("Disk2Up2"))
                {
                    PlayerPrefs.SetInt("Disk2Up2", GameSetting.Dish_Hotdog_Num);
                }
                else
                {
                    GameSetting.Dish_Hotdog_Num = PlayerPrefs.GetInt("Disk2Up2");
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
                    LoadInfo(this.idProduct, GameSetting.Dish_Hotdog_Num + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();

                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {

                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    DishTaco[4].SetActive(true);
                }
                break;



            case Product_Type2.Burrito:
                // Ingredient-style case. The rank starts from GameSetting.BurritoUp2 when no key
                // exists yet.
                if (!PlayerPrefs.HasKey("BurritoUp2"))
                {
                    PlayerPrefs.SetInt("BurritoUp2", GameSetting.BurritoUp2);
                }
                else
                {
                    GameSetting.BurritoUp2 = PlayerPrefs.GetInt("BurritoUp2");
                }

                for (int i = 0; i < 3; i++)
                {
                    // Equality rather than less-than, so exactly one marker shows. BurritoUp2 2
                    // lights element 1 only, and 0 lights none, since i never equals −1.
                    if (i == GameSetting.BurritoUp2 - 1)
                        BurritoLv[i].SetActive(true);
                    else
                        BurritoLv[i].SetActive(false);
                }
                // Example: BurritoUp2 0 loads the rank 1 row, so that row's levelUnlock decides
                // whether the slot starts locked.
                if (GameSetting.BurritoUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.BurritoUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    BurritoLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Taco:
                if (!PlayerPrefs.HasKey("TacoUp2"))
                {
                    PlayerPrefs.SetInt("TacoUp2", GameSetting.TacoUp2);
                }
                else
                {
                    GameSetting.TacoUp2 = PlayerPrefs.GetInt("TacoUp2");
                }

                for (int i = 0; i < 3; i++)
                {
                    // i <= rank − 1 equals i < rank for integers, so Taco markers accumulate.
                    // TacoUp2 2 lights elements 0 and 1.
                    if (i <= GameSetting.TacoUp2 - 1)
                        TacoLv[i].SetActive(true);
                    else
                        TacoLv[i].SetActive(false);
                }
                if (GameSetting.TacoUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.TacoUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    TacoLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Meat:
                // Saved under "Meat2Up2". Markers are single, keyed by Meat2Up2 − 1.
                if (!PlayerPrefs.HasKey("Meat2Up2"))
                {
                    PlayerPrefs.SetInt("Meat2Up2", GameSetting.Meat2Up2);
                }
                else
                {
                    GameSetting.Meat2Up2 = PlayerPrefs.GetInt("Meat2Up2");
                }

                for (int i = 0; i < 3; i++)
                {
                    // Exactly one marker: Meat2Up2 3 would light element 2, and then the else
                    // branch below also lights element 4.
                    if (i == GameSetting.Meat2Up2 - 1)
                        MeatLv[i].SetActive(true);
                    else
                        MeatLv[i].SetActive(false);
                }

                if (GameSetting.Meat2Up2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.Meat2Up2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {

                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    MeatLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Cheese:
                // Saved under "Cheese2Up2" with a single marker per rank.
                if (!PlayerPrefs.HasKey("Cheese2Up2"))
                {
                    PlayerPrefs.SetInt("Cheese2Up2", GameSetting.Cheese2Up2);
                }
                else
                {
                    GameSetting.Cheese2Up2 = PlayerPrefs.GetInt("Cheese2Up2");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Cheese2Up2 - 1)
                        CheeseLv[i].SetActive(true);
                    else
                        CheeseLv[i].SetActive(false);
                }
                if (GameSetting.Cheese2Up2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.Cheese2Up2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    CheeseLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Guacaole:
                // Logs the static before the PlayerPrefs sync, so the printed value may differ
                // from the rank used below.
                print("GameSetting.GuacaoleUp2 =" + GameSetting.GuacaoleUp2);


                // Saved under "GuacaoleUp2" with a single marker per rank.
                if (!PlayerPrefs.HasKey("GuacaoleUp2"))
                {
                    PlayerPrefs.SetInt("GuacaoleUp2", GameSetting.GuacaoleUp2);
                }
                else
                {
                    GameSetting.GuacaoleUp2 = PlayerPrefs.GetInt("GuacaoleUp2");
                }

                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.GuacaoleUp2 - 1)
                        GuacaoleLv[i].SetActive(true);
                    else
                        GuacaoleLv[i].SetActive(false);
                }

                if (GameSetting.GuacaoleUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.GuacaoleUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    GuacaoleLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Chilli:
                // Saved under "ChilliUp2" with a single marker per rank.
                if (!PlayerPrefs.HasKey("ChilliUp2"))
                {
                    PlayerPrefs.SetInt("ChilliUp2", GameSetting.ChilliUp2);
                }
                else
                {
                    GameSetting.ChilliUp2 = PlayerPrefs.GetInt("ChilliUp2");
                }

                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.ChilliUp2 - 1)
                        ChilliLv[i].SetActive(true);
                    else
                        ChilliLv[i].SetActive(false);
                }
                if (GameSetting.ChilliUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.ChilliUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    ChilliLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Coke:
                // Saved under "CokeUp" into GameSetting.CokeUp.
                if (!PlayerPrefs.HasKey("CokeUp"))
                {
                    PlayerPrefs.SetInt("CokeUp", GameSetting.CokeUp);
                }
                else
                {
                    GameSetting.CokeUp = PlayerPrefs.GetInt("CokeUp");
                }
                // This case has no marker array and no price-panel switching. Below rank 3 it only
                // loads the next rank so the price text, levelUnlock and name stay current.
                if (GameSetting.CokeUp < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.CokeUp + 1);

                }
                else
                {
                    // Top rank: both panels hidden and CokeLv[4] shown, as in the other cases.
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    CokeLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Soda:
                // Saved under "Soda2Up2" with a single marker per rank.
                if (!PlayerPrefs.HasKey("Soda2Up2"))
                {
                    PlayerPrefs.SetInt("Soda2Up2", GameSetting.Soda2Up2);
                }
                else
                {
                    GameSetting.Soda2Up2 = PlayerPrefs.GetInt("Soda2Up2");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.Soda2Up2 - 1)
                        SodaLv[i].SetActive(true);
                    else
                        SodaLv[i].SetActive(false);
                }
                if (GameSetting.Soda2Up2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.Soda2Up2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    SodaLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Yorgurt:
                // Saved under "YorgurtUp2" with a single marker per rank.
                if (!PlayerPrefs.HasKey("YorgurtUp2"))
                {
                    PlayerPrefs.SetInt("YorgurtUp2", GameSetting.YorgurtUp2);
                }
                else
                {
                    GameSetting.YorgurtUp2 = PlayerPrefs.GetInt("YorgurtUp2");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.YorgurtUp2 - 1)
                        YorgurtLv[i].SetActive(true);
                    else
                        YorgurtLv[i].SetActive(false);
                }
                if (GameSetting.YorgurtUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.YorgurtUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    YorgurtLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Salad:
                // Saved under "SaladUp2" with a single marker per rank.
                if (!PlayerPrefs.HasKey("SaladUp2"))
                {
                    PlayerPrefs.SetInt("SaladUp2", GameSetting.SaladUp2);
                }
                else
                {
                    GameSetting.SaladUp2 = PlayerPrefs.GetInt("SaladUp2");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.SaladUp2 - 1)
                        SaladLv[i].SetActive(true);
                    else
                        SaladLv[i].SetActive(false);
                }
                if (GameSetting.SaladUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.SaladUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    SaladLv[4].SetActive(true);
                }
                break;

            case Product_Type2.MachineNacho:
                // Saved under "MachineNachoUp2". Its markers are single, although its popup layout
                // on click matches the pans.
                if (!PlayerPrefs.HasKey("MachineNachoUp2"))
                {
                    PlayerPrefs.SetInt("MachineNachoUp2", GameSetting.MachineNachoUp2);
                }
                else
                {
                    GameSetting.MachineNachoUp2 = PlayerPrefs.GetInt("MachineNachoUp2");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.MachineNachoUp2 - 1)
                        MachineNachoLv[i].SetActive(true);
                    else
                        MachineNachoLv[i].SetActive(false);
                }
                if (GameSetting.MachineNachoUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.MachineNachoUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    MachineNachoLv[4].SetActive(true);
                }
                break;

            case Product_Type2.Nacho:
                // Saved under "NachoUp2" with a single marker per rank.
                if (!PlayerPrefs.HasKey("NachoUp2"))
                {
                    PlayerPrefs.SetInt("NachoUp2", GameSetting.NachoUp2);
                }
                else
                {
                    GameSetting.NachoUp2 = PlayerPrefs.GetInt("NachoUp2");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == GameSetting.NachoUp2 - 1)
                        NachoLv[i].SetActive(true);
                    else
                        NachoLv[i].SetActive(false);
                }
                if (GameSetting.NachoUp2 < 3)
                {
                    LoadInfo(this.idProduct, GameSetting.NachoUp2 + 1);
                    if (priceGem > 0)
                    {
                        txtPriceCoin.text = price.ToString();
                        txtPriceGem.text = priceGem.ToString();
                        objPriceAll.SetActive(true);
                        objPrice.SetActive(false);
                    }
                    else
                    {
                        objPriceAll.SetActive(false);
                        objPrice.SetActive(true);
                    }
                }
                else
                {
                    objPriceAll.SetActive(false);
                    objPrice.SetActive(false);
                    NachoLv[4].SetActive(true);
                }
                break;

        }
        // Example: levelUnlock 5 with Num_Levels 4 shows the lock, so both click handlers return
        // early. With Num_Levels 5 the slot opens, because the test is >=.
        if (GameSetting.Num_Levels >= levelUnlock)
        {
            iconLock.SetActive(false);
            // Both price backgrounds take the sprite whichever panel is visible, which keeps them
            // consistent if the panel choice changes later.
            txtPrice.transform.parent.GetComponent<Image>().sprite = enalbe;
            txtPriceCoin.transform.parent.GetComponent<Image>().sprite = enalbe;
        }
        else
        {
            // Locking also leaves the price text in place. Only the overlay and background sprites
            // change.
            iconLock.SetActive(true);
            txtPrice.transform.parent.GetComponent<Image>().sprite = disable;
            txtPriceCoin.transform.parent.GetComponent<Image>().sprite = disable;
        }

    }

    /// <summary>
    /// Fills the next-rank display state from the first UpgradeRestaurant3 row whose IdProduct and
    /// Rank convert to id and index. Only OnEnable calls it, always with rank + 1.
    /// </summary>
    protected void LoadInfo(int id, int index)
    {
        // First throws InvalidOperationException when no row matches, so every product id needs
        // rows for each rank below 3 plus one. Each row's fields are converted with
        // Convert.ToInt32 while scanning.
        UpgradeRestaurant3 info = CookingDataManager.Data.UpgradeRestaurant3.First(
               x => Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
        // Stored as text, because the click handlers parse this exact string back into the popup's
        // price.
        txtPrice.text = info.Price;
        // Convert.ToInt32 throws FormatException for non-numeric text. The price and gem price
        // therefore need plain integer strings.
        price = Convert.ToInt32(info.Price);
        priceGem = Convert.ToInt32(info.PriceGem);
        // Overwrites the public field, which makes the data row the authority for the lock check
        // that follows.
        levelUnlock = Convert.ToInt32(info.levelUnlock);
        _nameItem = info.NameItem;

    }

    #region IPointerDownHandler implementation
    /// <summary>
    /// Fills the popup for the current rank. It reads the live GameSetting ranks but the price that
    /// OnEnable last loaded into txtPrice.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // A locked slot does nothing: no sound and no popup.
        if (iconLock.activeInHierarchy)
        {
            return;
        }
        // A press is also ignored while the sixth child is active. GetChild(5) throws if the
        // object has fewer than six children.
        if (transform.GetChild(5).gameObject.activeInHierarchy)
        {
            return;
        }
        SoundManager.instance.SoundButtonClick();
        popupInfo.SetActive(true);
        // Looked up after SetActive, from the popup object itself, so the component is taken from
        // popupInfo whether or not it was active before.
        infoProduct = popupInfo.GetComponent<SetInfoProduct2>();
        // int.Parse throws if txtPrice holds anything other than an integer, so the LoadInfo price
        // string must be numeric.
        infoProduct._price = int.Parse(txtPrice.text);
        infoProduct._priceGem = priceGem;
        infoProduct.idProductItem = idProduct;
        // Default name from the data row. Every case except Coke replaces it below with a fixed
        // label.
        infoProduct.nameItem.text = _nameItem;
        switch (_type1)
        {
            // Pan layout: txt1 and txt2 show the rank numbers, and txt3 and txt4 show the Index
            // column of the current and next rank. With Round_Pan_Num 1, txt1 is "1", txt2 is "2",
            // and txt3 and txt4 come from rows 1 and 2.
            case Product_Type2.Pan_Burrito:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Noodle Soup Pan";
                txt1.text = GameSetting.Round_Pan_Num.ToString();
                txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
                // This lookup runs even at rank 0, so a row with that rank must exist for the
                // product, or First throws.
                ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);

                // setNew is the next rank's Index parsed as an integer. Example: txt4 "4" sets
                // setNew to 4.
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type2.Pan_Taco:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Dry Noodle Pan";

                txt1.text = GameSetting.Square_Pan_Num.ToString();
                txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Square_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Square_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;

            // Dish layout: only txt1 and txt2 are filled, each with an Index value, and setNew is
            // not assigned here, so the popup keeps whatever setNew it already had.
            case Product_Type2.Dish_Burrito:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Noodle Soup Bowl";
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
                break;

            case Product_Type2.Dish_Taco:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Dry Noodle Plate";
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);
                break;

            // Ingredient layout: txt1 is the current rank's Index and txt2 the next rank's, and
            // setNew comes from txt2.
            case Product_Type2.Burrito:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Soup Noodle";
                // Rank 0 shows a literal "0" instead of a lookup, so no Rank 0 row is needed for
                // ingredient products.
                if (GameSetting.BurritoUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.BurritoUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                // Example: BurritoUp2 1 shows row 1's Index in txt1 and row 2's in txt2, and
                // setNew becomes row 2's Index.
                ShowInfo(idProduct, GameSetting.BurritoUp2 + 1, txt2);


                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Taco:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Dumpling";
                if (GameSetting.TacoUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.TacoUp2, txt1);

                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.TacoUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Meat:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Dry Noodle";
                if (GameSetting.Meat2Up2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.Meat2Up2, txt1);

                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.Meat2Up2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Cheese:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Condiment";
                if (GameSetting.Cheese2Up2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.Cheese2Up2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.Cheese2Up2 + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Guacaole:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Green Herb";
                if (GameSetting.GuacaoleUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.GuacaoleUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.GuacaoleUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Chilli:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Soya Sauce";

                if (GameSetting.ChilliUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.ChilliUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.ChilliUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            // The only case with no fixed label, so the popup keeps _nameItem from the data row.
            // The layout otherwise matches the pans.
            case Product_Type2.Coke:
                infoProduct._typeName = _type1;

                txt1.text = GameSetting.CokeUp.ToString();
                txt2.text = (GameSetting.CokeUp + 1).ToString();
                ShowInfo(idProduct, GameSetting.CokeUp, txt3);
                ShowInfo(idProduct, GameSetting.CokeUp + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type2.Soda:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Teapot";
                if (GameSetting.Soda2Up2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.Soda2Up2, txt1);

                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.Soda2Up2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Yorgurt:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Red Peppers";
                if (GameSetting.YorgurtUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.YorgurtUp2, txt1);

                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.YorgurtUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            // The label is set before _typeName here. The order makes no difference, because both
            // are plain assignments.
            case Product_Type2.Salad:

                infoProduct.nameItem.text = "Meat";
                infoProduct._typeName = _type1;
                if (GameSetting.SaladUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.SaladUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.SaladUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            // Uses the four-text pan layout, even though OnEnable treats this type like the
            // single-marker ingredients.
            case Product_Type2.MachineNacho:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Rice Cooker";
                txt1.text = GameSetting.MachineNachoUp2.ToString();
                txt2.text = (GameSetting.MachineNachoUp2 + 1).ToString();
                ShowInfo(idProduct, GameSetting.MachineNachoUp2, txt3);
                ShowInfo(idProduct, GameSetting.MachineNachoUp2 + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type2.Nacho:
                infoProduct._typeName = _type1;
                infoProduct.nameItem.text = "Fried Rice";
                if (GameSetting.NachoUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.NachoUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.NachoUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;


        }
    }
    #endregion

    /// <summary>
    /// Re-runs the whole OnEnable refresh, including the PlayerPrefs sync, lookup and lock check,
    /// without toggling the object's active state.
    /// </summary>
    public void updateState()
    {
        OnEnable();
    }


    /// <summary>
    /// Same flow as OnPointerDown for a button-driven click.
    /// </summary>
    public void ClickItem()
    {
        // Same lock guard as OnPointerDown.
        if (iconLock.activeInHierarchy)
        {
            return;
        }
        // Same sixth-child guard, with the same need for at least six children.
        if (transform.GetChild(5).gameObject.activeInHierarchy)
        {
            return;
        }
        SoundManager.instance.SoundButtonClick();
        popupInfo.SetActive(true);
        infoProduct = popupInfo.GetComponent<SetInfoProduct2>();
        infoProduct._price = int.Parse(txtPrice.text);
        infoProduct._priceGem = priceGem;
        infoProduct.idProductItem = idProduct;
        // Unlike OnPointerDown, no case overrides this name, so the popup always shows the data
        // row's NameItem.
        infoProduct.nameItem.text = _nameItem;
        // The texts filled and the setNew source for each type are the same as in OnPointerDown.
        // Only the fixed labels are absent.
        switch (_type1)
        {
            case Product_Type2.Pan_Burrito:
                infoProduct._typeName = _type1;
                txt1.text = GameSetting.Round_Pan_Num.ToString();
                txt2.text = (GameSetting.Round_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Round_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Round_Pan_Num + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type2.Pan_Taco:
                infoProduct._typeName = _type1;
                txt1.text = GameSetting.Square_Pan_Num.ToString();
                txt2.text = (GameSetting.Square_Pan_Num + 1).ToString();
                ShowInfo(idProduct, GameSetting.Square_Pan_Num, txt3);
                ShowInfo(idProduct, GameSetting.Square_Pan_Num + 1, txt4);

                infoProduct.setNew = int.Parse(txt4.text);
                break;

            // Like the pointer path, the dish cases leave setNew unassigned.
            case Product_Type2.Dish_Burrito:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Bugger_Num + 1, txt2);
                break;

            case Product_Type2.Dish_Taco:
                infoProduct._typeName = _type1;
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num, txt1);
                ShowInfo(idProduct, GameSetting.Dish_Hotdog_Num + 1, txt2);
                break;
            case Product_Type2.Burrito:
                infoProduct._typeName = _type1;
                if (GameSetting.BurritoUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.BurritoUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.BurritoUp2 + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Taco:
                infoProduct._typeName = _type1;
                if (GameSetting.TacoUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.TacoUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.TacoUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);

                break;
            case Product_Type2.Meat:
                infoProduct._typeName = _type1;
                if (GameSetting.Meat2Up2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.Meat2Up2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.Meat2Up2 + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Cheese:
                infoProduct._typeName = _type1;
                if (GameSetting.Cheese2Up2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.Cheese2Up2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.Cheese2Up2 + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Guacaole:
                infoProduct._typeName = _type1;
                if (GameSetting.GuacaoleUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.GuacaoleUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.GuacaoleUp2 + 1, txt2);

                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Chilli:
                infoProduct._typeName = _type1;
                if (GameSetting.ChilliUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.ChilliUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.ChilliUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            // Coke fills the same four texts as in the pointer path.
            case Product_Type2.Coke:
                infoProduct._typeName = _type1;
                txt1.text = GameSetting.CokeUp.ToString();
                txt2.text = (GameSetting.CokeUp + 1).ToString();
                ShowInfo(idProduct, GameSetting.CokeUp, txt3);
                ShowInfo(idProduct, GameSetting.CokeUp + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type2.Soda:
                infoProduct._typeName = _type1;
                if (GameSetting.Soda2Up2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.Soda2Up2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.Soda2Up2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Yorgurt:
                infoProduct._typeName = _type1;
                if (GameSetting.YorgurtUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.YorgurtUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.YorgurtUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            case Product_Type2.Salad:
                infoProduct._typeName = _type1;
                if (GameSetting.SaladUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.SaladUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.SaladUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
            // Four-text layout, so setNew is parsed from txt4, not txt2.
            case Product_Type2.MachineNacho:
                infoProduct._typeName = _type1;
                txt1.text = GameSetting.MachineNachoUp2.ToString();
                txt2.text = (GameSetting.MachineNachoUp2 + 1).ToString();
                ShowInfo(idProduct, GameSetting.MachineNachoUp2, txt3);
                ShowInfo(idProduct, GameSetting.MachineNachoUp2 + 1, txt4);
                infoProduct.setNew = int.Parse(txt4.text);
                break;
            case Product_Type2.Nacho:
                infoProduct._typeName = _type1;
                if (GameSetting.NachoUp2 > 0)
                {
                    ShowInfo(idProduct, GameSetting.NachoUp2, txt1);
                }
                else
                {
                    txt1.text = "0";
                }
                ShowInfo(idProduct, GameSetting.NachoUp2 + 1, txt2);
                infoProduct.setNew = int.Parse(txt2.text);
                break;
        }
    }

    /// <summary>
    /// Writes the Index column of the matching row into txt. It does not change price, priceGem,
    /// levelUnlock or _nameItem, so it can run from the click handlers without changing the slot's
    /// price state.
    /// </summary>
    protected void ShowInfo(int id, int index, Text txt)
    {
        // Same lookup rule as LoadInfo: First throws when no row matches id and index, so each
        // rank it is called with, including rank + 1 at the top, needs a row.
        UpgradeRestaurant3 info = CookingDataManager.Data.UpgradeRestaurant3.First(
                x => Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
        // The raw string is copied as is. Callers that compute setNew later int.Parse this text,
        // so the Index values they read must be integer strings.
        txt.text = info.Index;

    }
}
