/*
 * Serves a prepared dish when its button is clicked. The dish's idFood picks a price, every
 * customer tagged "Player" whose order holds that id is gathered, and the one with the most time
 * left receives it. Serving clears one order slot, sends a flying effect to that customer, empties
 * the button and its pan slot in GameManage, pays out, and advances the static combo counters in
 * GameManage. When no customer wants the dish, a second quick tap throws a burrito or taco away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragOderFood2 : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Chooses which pan or dish bookkeeping is cleared after a serve; Coke and Nacho only pay.
    /// </summary>
    public ListFood _listFoodOrder;
    /// <summary>
    /// Id of the dish on this button; 0 means empty, and a click then does nothing. Values 1 to 13
    /// pick the price and the effect prefab name.
    /// </summary>
    public int idFood;
    /// <summary>
    /// Index into GameManage.ListDish_Hotdog and suffix of the "Hotdog" state key, freed when a
    /// taco is served or discarded.
    /// </summary>
    public int PanSucsageID;
    /// <summary>
    /// Same role for GameManage.ListDish_Bugger and the "Bugger" key, used by burritos.
    /// </summary>
    public int PanMeatID;

    private float maxTimeLeft;
    /// <summary>
    /// Customers found for the current click, filled and cleared within one OnPointerClick; it is
    /// created in Start, which must run before the first click.
    /// </summary>
    public List<GameObject> _listObjet;
    private int idCus;
    protected GameManage _manage;
    protected int PriceFood;
    /// <summary>
    /// Seconds since the last arming tap in the no-customer path; grows every frame in Update.
    /// </summary>
    private float timeTap;

    public enum ListFood
    {
        BurritoOrder,
        TacoOrder,
        Coke,
        Nacho,
    }


    void Start()
    {
        _listObjet = new List<GameObject>();

    }
    /// <summary>
    /// Looks up the GameManage on the object tagged "GameController" on first use and caches it.
    /// </summary>
    protected GameManage Manage
    {
        get
        {
            if (_manage == null)
            {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return _manage;
        }
    }

    // Update is called once per frame
    void Update()
    {
        timeTap += Time.deltaTime;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // An empty button neither serves nor plays the tap sound.
        if (idFood == 0)
        {

            return;
        }
        // The price is the sum of the dish's parts; e.g. idFood 3 costs PriceBurrito + PriceCheese
        // + PriceSalad + PriceGuacaole. An id outside 1 to 13 leaves PriceFood at its last value.
        switch (idFood)
        {
            case 1:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese;
                break;
            case 2:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese+ GameSetting.PriceSalad;
                break;
            case 3:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad+ GameSetting.PriceGuacaole;
                break;
            case 4:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad + GameSetting.PriceGuacaole+ GameSetting.PriceChilli;
                break;
            case 5:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad + GameSetting.PriceGuacaole+ GameSetting.PriceChilli+ GameSetting.PriceYorgurt;
                break;
            case 6:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad + GameSetting.PriceYorgurt;
                break;
            case 7:
                PriceFood = GameSetting.PriceTaco + GameSetting.PriceMeat2;
                break;
            case 8:
                PriceFood = GameSetting.PriceTaco + GameSetting.PriceMeat2 + GameSetting.PriceSalad;
                break;
            case 9:
                PriceFood = GameSetting.PriceTaco + GameSetting.PriceMeat2 + GameSetting.PriceSalad + GameSetting.PriceGuacaole;
                break;
            case 10:
                PriceFood = GameSetting.PriceTaco + GameSetting.PriceMeat2 + GameSetting.PriceSalad + GameSetting.PriceGuacaole + GameSetting.PriceChilli;
                break;
            case 11:
                PriceFood = GameSetting.PriceTaco + GameSetting.PriceMeat2 + GameSetting.PriceSalad + GameSetting.PriceGuacaole + GameSetting.PriceChilli + GameSetting.PriceYorgurt;
                break;
            case 12:
                PriceFood = GameSetting.PriceSoda2;
                break;
            case 13:
                PriceFood = GameSetting.PriceNacho;
                break;
        }

        // Collect each customer whose order contains this id; the inner break keeps a customer
        // with two matching slots from being added twice.
        GameObject[] customers;
        customers = GameObject.FindGameObjectsWithTag("Player");
        for (int i = 0; i < customers.Length; i++)
        {
            for (int j = 0; j < customers[i].GetComponent<PlayerController>().idFood.Length; j++)
            {
                if (customers[i].GetComponent<PlayerController>().idFood[j] == idFood)
                {
                    _listObjet.Add(customers[i]);
                    break;
                }
            }
        }
        
        if (_listObjet.Count > 0)
        {
            // Starting maxTimeLeft at 0 means only customers with positive time left can win; if
            // none do, index 0 is used.
            maxTimeLeft = 0;
            idCus = 0;
            for (int j = 0; j < _listObjet.Count; j++)
            {
                if (_listObjet[j] != null)
                {
                    if (maxTimeLeft < _listObjet[j].GetComponent<PlayerController>()._timeLeft)
                    {
                        maxTimeLeft = _listObjet[j].GetComponent<PlayerController>()._timeLeft;
                        idCus = j;
                    }
                }

            }

            // Only the chosen customer's first matching slot is served; the break at the end of
            // this block leaves the loop after it.
            for (int i = 0; i < _listObjet[idCus].GetComponent<PlayerController>().idFood.Length; i++)
            {
                if (_listObjet[idCus].GetComponent<PlayerController>().idFood[i] == idFood)
                {
                    // Zeroing the slot marks it served, which the completion check below relies
                    // on.
                    _listObjet[idCus].GetComponent<PlayerController>().idFood[i] = 0;
                    _listObjet[idCus].GetComponent<PlayerController>().OrderSussuce(i);
                    Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // The effect prefab is loaded by id, e.g. "OrderEffect3/Food7" for idFood 7,
                    // and spawned at the mouse's world x and y with z 0.
                    GameObject cloneOrder = Instantiate(Resources.Load("OrderEffect3/Food" + idFood), new Vector3(mousePosition.x, mousePosition.y, 0), Quaternion.identity) as GameObject;
                    cloneOrder.transform.SetParent(transform);
                    // In the tutorial the effect is attached three parents up instead of to this
                    // button.
                    if (TutorialRes3.isTutorial == true)
                    {
                        cloneOrder.transform.SetParent(transform.parent.parent.parent);
                    }
                    cloneOrder.transform.localScale = Vector3.one;
                    // For nachos the effect sits beside the button, at this button's local
                    // position under its parent.
                    if (idFood == 13)
                    {
                        cloneOrder.transform.SetParent(transform.parent);
                        cloneOrder.transform.localPosition = transform.localPosition;                        
                    }
                    // MoveOrder gets the customer as its destination.
                    cloneOrder.GetComponent<MoveOrder>()._target = _listObjet[idCus].transform;
                    // The first child found wins. A Glass child refills rather than empties: the
                    // sprite resets and its clock restarts with TimeSoda, halved under
                    // fastCooking, so 8 becomes 4.
                    if (transform.Find("Burrito") != null)
                    {

                        transform.Find("Burrito").gameObject.SetActive(false);
                    }
                    else if (transform.Find("Taco") != null)
                    {
                        transform.Find("Taco").gameObject.SetActive(false);
                    }
                    else if (transform.Find("Glass") != null)
                    {
                        transform.Find("Glass").GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/glass0");
                        GameObject clock = transform.Find("Clock").gameObject;
                        clock.SetActive(true);
                        clock.GetComponent<TimeCooking2>()._timeNum = GameSetting.TimeSoda;
                        if (GameConstan.fastCooking)
                        {
                            clock.GetComponent<TimeCooking2>()._timeNum = GameSetting.TimeSoda / 2f;
                        }

                    }
                    else if (idFood == 13)
                    {
                        Manage.List_Fried["Fried" + gameObject.GetComponent<Fried>().index] = 0;
                        gameObject.GetComponent<Image>().enabled = false;
                        idFood = 0;
                    }
                    // The order counts as complete when its first three slots are all 0, so idFood
                    // must hold at least three entries. Retagging to "PlayerDone" drops the
                    // customer from later "Player" searches.
                    if (_listObjet[idCus].GetComponent<PlayerController>().idFood[0] == 0
                        && _listObjet[idCus].GetComponent<PlayerController>().idFood[1] == 0
                        && _listObjet[idCus].GetComponent<PlayerController>().idFood[2] == 0)
                    {
                        _listObjet[idCus].GetComponent<PlayerController>().OrderDone();
                        _listObjet[idCus].tag = "PlayerDone";
                        // Heart and end rewards pay only for isFinish 3, 10, 13 and 15, while
                        // CaculatorCoins pays for a disjoint set, so a serve pays coins at most
                        // once.
                        if (_listObjet[idCus].GetComponent<PlayerController>().isHeart == true)
                        {
                            CaculatorHeart();
                        }
                        else
                        {
                            CaculatorGameEnd();
                        }

                    }
                    // Each dish type frees its pan or dish slot, pays coins and empties this
                    // button; the tutorial's copy of a dish frees the slot it stands for.
                    switch (_listFoodOrder)
                    {

                        case ListFood.BurritoOrder:
                            Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                            Manage.ListDish_Bugger[PanMeatID].GetComponent<DragOderFood2>().idFood = 0;
                            CaculatorCoins();
                            idFood = 0;
                            break;
                        case ListFood.TacoOrder:
                            Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] = 0;
                            Manage.ListDish_Hotdog[PanSucsageID].GetComponent<DragOderFood2>().idFood = 0;
                            CaculatorCoins();
                            idFood = 0;
                            break;
                        case ListFood.Coke:

                            CaculatorCoins();
                            idFood = 0;
                            break;
                        case ListFood.Nacho:

                            CaculatorCoins();
                            idFood = 0;
                            break;
                    }
                    // A tutorial serve ends the tutorial; whether Num_Levels is 71 decides which
                    // tutorial finishes and which tutorial dish button is emptied.
                    if (TutorialRes3.isTutorial == true)
                    {
                        if (GameSetting.Num_Levels == 71)
                        {
                            TutorialRes3.instance.FinishTutorial("TutorialRes3Day1");
                            TutorialRes3.instance.btnDish1.transform.Find("Burrito").gameObject.SetActive(false);
                        }
                        else
                        {
                            TutorialRes3.instance.FinishTutorial("TutorialRes3Day2");
                            TutorialRes3.instance.btnDish2.transform.Find("Taco").gameObject.SetActive(false);
                        }

                    }
                    break;
                }
            }
            // A coutTimeCombo above 1 with a running chain restarts the chain at 1. Otherwise the
            // count grows: 3 and 4 show a combo badge, and 5 shows one and returns the count to 0.
            // E.g. coutCombo 2 with coutTimeCombo 0.5 becomes 3 and shows the 3 badge.
            if (GameManage.coutTimeCombo > 1 && GameManage.coutCombo > 0)
            {
                GameManage.coutCombo = 1;
            }
            else
            {

                if (GameManage.coutTimeCombo <= 1 || GameManage.coutCombo == 0)
                {
                    GameManage.coutCombo = GameManage.coutCombo + 1;
                    if (GameManage.coutCombo == 3)
                    {
                        CallCombo(_listObjet[idCus], 3);
                    }
                    else if (GameManage.coutCombo == 4)
                    {
                        // Before the 4 badge one existing ComboController has numberCombo zeroed;
                        // at 5 all of them do.
                        ComboController Combooff = FindObjectOfType<ComboController>();
                        if (Combooff)
                        {
                            Combooff.numberCombo = 0;
                        }
                        CallCombo(_listObjet[idCus], 4);
                    }
                    else if (GameManage.coutCombo == 5)
                    {
                        GameManage.coutCombo = 0;
                        ComboController[] Combooff = FindObjectsOfType<ComboController>();
                        if (Combooff.Length > 0)
                        {
                            for (int k = 0; k < Combooff.Length; k++)
                            {
                                Combooff[k].numberCombo = 0;
                            }
                        }

                        CallCombo(_listObjet[idCus], 5);
                    }
                }
                else
                {
                    GameManage.coutCombo = 0;
                }


            }

            // The gap count restarts after every serve, so the next click's check starts from
            // here.
            GameManage.coutTimeCombo = 0;



            // Emptied so the next click gathers customers afresh.
            _listObjet.Clear();
        }
        else
        {
            // No customer wants the dish. A tap with timeTap at 0.5 or more only arms by zeroing
            // it; a tap within 0.5 s of that discards. E.g. timeTap 1.0 is zeroed, and a tap 0.3 s
            // later finds 0.3 and throws the dish away.
            if (timeTap >= 0.5f)
            {
                timeTap = 0;
            }
            else
            if (transform.Find("Burrito") != null)
            {
                // Discarding frees the pan slot and hides the dish; glass and nacho buttons have
                // no discard path here.
                idFood = 0;
                Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                transform.Find("Burrito").gameObject.SetActive(false);
                Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
                SoundManager.instance.SoundRecycleBin();
            }
            else
            if (transform.Find("Taco") != null)
            {
                idFood = 0;
                Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] = 0;
                transform.Find("Taco").gameObject.SetActive(false);
                Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
                SoundManager.instance.SoundRecycleBin();
            }
        }
        SoundManager.instance.Sound_TapFood();
    }

    /// <summary>
    /// Pays PriceFood for each dish under these isFinish values; 4, 12 and 14 also add one gem.
    /// Values 3, 10, 13 and 15 pay nothing here.
    /// </summary>
    void CaculatorCoins()
    {

        switch (GameSetting.isFinish)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProgressCoin();
                TopBar.instance.updateProcessXP(PriceFood);
                break;
            case 4:
            case 12:
            case 14:
                GameSetting.Current_Gems++;
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProcessXP(PriceFood);
                TopBar.instance.updateProgressGem();
                break;
        }
    }
    /// <summary>
    /// Run when a heart customer's order completes; adds one heart plus PriceFood coins and XP for
    /// the listed isFinish values.
    /// </summary>
    void CaculatorHeart()
    {
        switch (GameSetting.isFinish)
        {
            case 10:
            case 13:
            case 15:
            case 3:
                GameSetting.Current_Heart++;
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProcessXP(PriceFood);
                TopBar.instance.updateProgressHeart();

                break;

        }
    }
    /// <summary>
    /// Same payment without the heart, for customers whose isHeart is false.
    /// </summary>
    void CaculatorGameEnd()
    {
        switch (GameSetting.isFinish)
        {
           
            case 10:
            case 13:
            case 15:
            case 3:
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProcessXP(PriceFood);
                break;
        }
    }

    IEnumerator comboStar(GameObject customer, float time, int number)
    {
        yield return new WaitForSeconds(time);
        print(customer.name);
        if (GameManage.coutCombo == number)

        {

            GameObject combo = Instantiate(Resources.Load("Prefab/Combo"), new Vector3(1, 1, 1), Quaternion.identity) as GameObject;
            combo.transform.parent = customer.transform.parent;
            combo.transform.localScale = new Vector3(1, 1, 1);
            combo.transform.localPosition = customer.transform.localPosition;
            combo.GetComponent<ComboController>().numberCombo = number;
            combo.SetActive(true);
        }
    }

    /// <summary>
    /// Spawns the combo prefab under the customer's parent at the customer's local position, with
    /// numberCombo set to the combo level.
    /// </summary>
    void CallCombo(GameObject customer, int number)
    {
        GameObject combo = Instantiate(Resources.Load("Prefab/Combo"), new Vector3(1, 1, 1), Quaternion.identity) as GameObject;
        combo.transform.SetParent(customer.transform.parent);
        combo.transform.localScale = new Vector3(1, 1, 1);
        combo.transform.localPosition = customer.transform.localPosition;
        combo.GetComponent<ComboController>().numberCombo = number;
        combo.SetActive(true);
    }

    /// <summary>
    /// Restarts the glass the same way a served soda does: the sprite resets and the clock gets
    /// TimeSoda, halved under fastCooking. Only a button with a Glass child reacts, and it needs a
    /// Clock child too.
    /// </summary>
    public void StartFill()
    {

        if (transform.Find("Glass") != null)
        {
           
            transform.Find("Glass").GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/glass0");
            GameObject clock = transform.Find("Clock").gameObject;
            clock.SetActive(true);
            clock.GetComponent<TimeCooking2>()._timeNum = GameSetting.TimeSoda;
            if (GameConstan.fastCooking)
            {
                clock.GetComponent<TimeCooking2>()._timeNum = GameSetting.TimeSoda / 2f;
            }

        }
    }

}
