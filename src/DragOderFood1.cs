/*
 * Serves a prepared dish when it is clicked. The click prices the dish from idFood and collects
 * the customers tagged "Player" whose PlayerController.idFood holds that id. It then clears the
 * slot of the chosen customer and sends an effect flying to them. It also empties the dish, frees
 * its slot in the GameManage dictionaries, awards coins, gems or hearts by the
 * GameSetting.isFinish mode, and advances the static combo counters in GameManage. When no
 * customer wants the dish, a second tap within half a second throws a burrito or taco into the
 * recycle bin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DragOderFood1 : MonoBehaviour,IPointerClickHandler {

	/// <summary>
	/// Chooses which slot in the shared GameManage state is freed after this dish is served.
	/// </summary>
	public enum ListFood{
        BurritoOrder,
        TacoOrder,
        Coke,
        Nacho,//nachos
    }

    public ListFood _listFoodOrder;
    public int idFood;
    /// <summary>
    /// PanSucsageID and PanMeatID index Manage.ListDish_Hotdog and Manage.ListDish_Bugger, and form
    /// the "Hotdog"/"Bugger" keys of the state dictionaries.
    /// </summary>
    public int PanSucsageID;
    public int PanMeatID;
    private float maxTimeLeft;

    /// <summary>
    /// Candidate customers gathered during one click; it is cleared after a serve so the next click
    /// starts empty.
    /// </summary>
    public List<GameObject> _listObjet;

    private int idCus;

    protected GameManage _manage;
    protected int PriceFood;
    /// <summary>
    /// Seconds since the last reset, used to tell a double tap (discard) from a single tap.
    /// </summary>
    private float timeTap;
 
    void Start()
    {
        _listObjet = new List<GameObject>();
    }
    /// <summary>
    /// Looks up GameManage on the object tagged "GameController" on first use and caches it.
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

    void Update()
    {
        timeTap += Time.deltaTime;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Zero marks an empty dish, so the click returns before even the tap sound plays.
        if(idFood == 0)
        {
            return;
        }
        // Ids 1–6 are burrito variants, 7–11 are taco variants, 12 is soda and 13 is nachos. For
        // example, id 3 costs PriceBurrito + PriceCheese + PriceSalad + PriceGuacaole. Any other
        // id leaves PriceFood at its previous value.
        switch (idFood)
        {
            case 1:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese;
                break;
            case 2:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese+GameSetting.PriceSalad;
                break;
            case 3:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad+GameSetting.PriceGuacaole;
                break;
            case 4:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad + GameSetting.PriceGuacaole+ GameSetting.PriceChilli;
                break;
            case 5:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad + GameSetting.PriceGuacaole + GameSetting.PriceChilli+GameSetting.PriceYorgurt;
                break;
            case 6:
                PriceFood = GameSetting.PriceBurrito + GameSetting.PriceCheese + GameSetting.PriceSalad +  GameSetting.PriceYorgurt;
                break;
            case 7:
                PriceFood = GameSetting.PriceTaco + GameSetting.PriceMeat2;
                break;
            case 8:
                PriceFood = GameSetting.PriceTaco + GameSetting.PriceMeat2+GameSetting.PriceSalad;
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

       
        // The break adds each customer once, even if two of their slots ask for this dish.
        GameObject[] customers = GameObject.FindGameObjectsWithTag("Player");

        for(int i = 0; i < customers.Length;i++)
        {
            for(int j = 0;j < customers[i].GetComponent<PlayerController>().idFood.Length;j++)
            {
                if(customers[i].GetComponent<PlayerController>().idFood[j] == idFood)
                {
                    _listObjet.Add(customers[i]);
                    break;
                }
            }
        }
        if (_listObjet.Count > 0)
        {
            // Among the customers who want this dish, the one with the largest _timeLeft is
            // chosen. Since maxTimeLeft starts at 0, index 0 is kept if no one has positive time
            // left.
            maxTimeLeft = 0;
            idCus = 0;
            for (int i = 0; i < _listObjet.Count; i++)
            {
                if (_listObjet[i] != null)
                {
                    if (maxTimeLeft < _listObjet[i].GetComponent<PlayerController>()._timeLeft)
                    {
                        maxTimeLeft = _listObjet[i].GetComponent<PlayerController>()._timeLeft;
                        idCus = i;
                    }
                }
            }

            // Only the first slot matching idFood is cleared; the break at the end of the block
            // stops the search.
            for (int i = 0; i < _listObjet[idCus].GetComponent<PlayerController>().idFood.Length; i++)
            {
                if (_listObjet[idCus].GetComponent<PlayerController>().idFood[i] == idFood)
                {
                    _listObjet[idCus].GetComponent<PlayerController>().idFood[i] = 0;
                    _listObjet[idCus].GetComponent<PlayerController>().OrderSussuce(i);
                    // The effect spawns at the click point in world space with z forced to 0.
                    Vector3 ConvertPostition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    GameObject cloneOrder = Instantiate(Resources.Load("OrderEffect2/Food" + idFood), new Vector3(ConvertPostition.x, ConvertPostition.y, 0), Quaternion.identity) as GameObject;
                    cloneOrder.transform.SetParent(this.transform);
                    // During the tutorial the effect is moved three levels up the hierarchy.
                    // Nachos are then re-parented to the dish's parent at the dish's local
                    // position.
                    if (TutorialRes2.isTutorial)
                    {
                        cloneOrder.transform.SetParent(this.transform.parent.parent.parent);
                    }
                    cloneOrder.transform.localScale = Vector3.one;
					if (idFood == 13) {
						cloneOrder.transform.SetParent (this.transform.parent);
						cloneOrder.transform.localPosition = this.transform.localPosition;
					}
                    // MoveOrder receives the chosen customer's transform as its destination.
                    cloneOrder.GetComponent<MoveOrder>()._target = _listObjet[idCus].transform;

                    // Child objects are checked in the order Burrito, Taco, Glass. Nachos, id 13,
                    // are handled only if none of these exist. A glass is refilled at once, with
                    // the same steps as StartFill.
                    if (this.transform.Find("Burrito") != null)
                    {
                        this.transform.Find("Burrito").gameObject.SetActive(false);
                    }
                    //taco
                    else if (this.transform.Find("Taco") != null)
                    {
                        this.transform.Find("Taco").gameObject.SetActive(false);
                    }
                    else if (this.transform.Find("Glass") != null)
                    {
                        this.transform.Find("Glass").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Restaurant2/glass0");
                        GameObject clock = this.transform.Find("Clock").gameObject;
                        clock.SetActive(true);
                        clock.GetComponent<TimeCooking1>()._timeNum = GameSetting.TimeSoda;
                        if (GameConstan.fastCooking)
                        {
                            clock.GetComponent<TimeCooking1>()._timeNum = GameSetting.TimeSoda / 2f;
                        }
                    }
                    //Nachos
                    else if (idFood == 13)
                    {
                        // Nachos free their fried slot, keyed by the Fried component's index, and
                        // hide the dish image.
                        Manage.List_Fried["Fried" + this.gameObject.GetComponent<Fried>().index] = 0;
                        this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
                        idFood = 0;
                    }

                    //Nếu món ăn hết thức ăn
                    if (_listObjet[idCus].GetComponent<PlayerController>().idFood[0] == 0 && _listObjet[idCus].GetComponent<PlayerController>().idFood[1] == 0 && _listObjet[idCus].GetComponent<PlayerController>().idFood[2] == 0)
                    {
                        _listObjet[idCus].GetComponent<PlayerController>().OrderDone();
                        _listObjet[idCus].tag = "PlayerDone";


                        // In modes 3, 10, 13 and 15 CaculatorCoins pays nothing, so money comes
                        // only here. The payment is the PriceFood of the dish that completed the
                        // order, plus a heart for heart customers.
                        if (_listObjet[idCus].GetComponent<PlayerController>().isHeart)
                        {
                            CaculatorHeart();
                        }
                        else {
                            CaculatorGameEnd();
                        }


                    }

                    //Update trạng thái thức ăn
                    // The dish slot is free again; the tutorial's copy of a dish frees the slot it
                    // stands for.
                    switch (_listFoodOrder)
                    {
                        case ListFood.BurritoOrder:
                            // The listed dish at PanMeatID has its idFood reset too, along with
                            // the state entry "Bugger" + PanMeatID.
                            Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                            Manage.ListDish_Bugger[PanMeatID].GetComponent<DragOderFood1>().idFood = 0;
                            CaculatorCoins();
                            idFood = 0;
                            break;
                        case ListFood.TacoOrder:
                            Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] = 0;
                            Manage.ListDish_Hotdog[PanSucsageID].GetComponent<DragOderFood1>().idFood = 0;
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

                    // Level 31 ends the first tutorial and hides its burrito; any other level ends
                    // the second and hides its taco.
                    if (TutorialRes2.isTutorial)
                    {
                        if (GameSetting.Num_Levels == 31)
                        {
                            TutorialRes2.instance.FinishTutorial("TutorialRes2Day1");
                            TutorialRes2.instance.btnDish1.transform.Find("Burrito").gameObject.SetActive(false);
                        }
                        else
                        {
                            TutorialRes2.instance.FinishTutorial("TutorialRes2Day2");
                            TutorialRes2.instance.btnDish2.transform.Find("Taco").gameObject.SetActive(false);
                        }
                    }
                    break;
                }
            }

            //check combo
            if (GameManage.coutTimeCombo > 1 && GameManage.coutCombo > 0)
            {
                GameManage.coutCombo = 1;
            }
            else if (GameManage.coutTimeCombo <= 1 || GameManage.coutCombo == 0)
            {
                GameManage.coutCombo++;
                if (GameManage.coutCombo == 3)
                {
                    CallCombo(_listObjet[idCus], 3);
                }
                else if (GameManage.coutCombo == 4)
                {
                    // Before the level-4 popup, one existing ComboController has its numberCombo
                    // zeroed.
                    ComboController combo = FindObjectOfType<ComboController>();
                    if (combo)
                        combo.numberCombo = 0;
                    CallCombo(_listObjet[idCus], 4);
                }
                else if (GameManage.coutCombo == 5)
                {
                    // At five the counter returns to 0, so the next quick serve starts a new
                    // chain, and every combo on screen is zeroed.
                    GameManage.coutCombo = 0;
                    ComboController[] combo = FindObjectsOfType<ComboController>();
                    if (combo.Length > 0)
                    {
                        for (int i = 0; i < combo.Length; i++)
                        {
                            combo[i].numberCombo = 0;
                        }
                    }
                    CallCombo(_listObjet[idCus], 5);
                }
            }
            else
            {
                GameManage.coutCombo = 0;
            }

            GameManage.coutTimeCombo = 0;


            _listObjet.Clear();
        }
        else
        {
            // This branch runs when no customer wants the dish. A tap that arrives at least 0.5 s
            // after the last reset only resets the timer. A tap within 0.5 s discards the dish.
            // For example, taps 0.3 s apart throw the food away. timeTap starts at 0 and a serve
            // does not reset it, so a lone tap soon after load can also discard.
            if (timeTap >= 0.5f)
            {
                timeTap = 0;
            }
            else
            {
               
                // Only burrito and taco dishes can be discarded; glasses and nachos keep their
                // contents.
                if (this.transform.Find("Burrito") != null)
                {
                    idFood = 0;
                    Manage.SetState_ListDish_Bugger["Bugger" + PanMeatID] = 0;
                    this.transform.Find("Burrito").gameObject.SetActive(false);
                    Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
                    SoundManager.instance.SoundRecycleBin();
                }
                //taco
                else if (this.transform.Find("Taco") != null)
                {
                    idFood = 0;
                    Manage.SetState_ListDish_Hotdog["Hotdog" + PanSucsageID] =  0;
                    this.transform.Find("Taco").gameObject.SetActive(false);
                    Manage.RecycleBin.GetComponent<Animator>().SetTrigger("Open");
                    SoundManager.instance.SoundRecycleBin();
				}             
			}
		}
		// The tap sound plays for every click on a non-empty dish, whether or not it was served.
		SoundManager.instance.Sound_TapFood ();
	}

    /// <summary>
    /// Pays per dish. Modes 1, 2, 5–9 and 11 add PriceFood coins and XP. Modes 4, 12 and 14 also
    /// add one gem. Other modes pay nothing here.
    /// </summary>
    void CaculatorCoins()
    {
        switch (GameSetting.isFinish)
        {
            case 1://Thời gian
            case 2://Food
            case 5:// Maximum
            case 6:// Minimum
            case 7:// Perfect
            case 8:// fast food
            case 9:// fast food
            case 11://Nefertiti
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProgressCoin();
                TopBar.instance.updateProcessXP(PriceFood);
                break;
            case 4://Vip
            case 12://timeTut
            case 14://timeTut
                GameSetting.Current_Gems += 1;
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProcessXP(PriceFood);
                TopBar.instance.updateProgressGem();
                break;
        }
    }

    /// <summary>
    /// Called only when a finished order belongs to a heart customer. In modes 3, 10, 13 and 15 it
    /// adds one heart plus PriceFood coins and XP.
    /// </summary>
    void CaculatorHeart()
    {
        switch (GameSetting.isFinish)
        {
            case 10://Vip2
            case 13://Vip3
            case 15://VipTut
            case 3://speedrun
                GameSetting.Current_Heart += 1;
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProcessXP(PriceFood);
                TopBar.instance.updateProgressHeart();
                break;

        }
    }

    /// <summary>
    /// Runs for finished orders of customers without a heart. It pays PriceFood coins and XP only
    /// in modes 3, 10, 13 and 15.
    /// </summary>
    void CaculatorGameEnd() {
        switch (GameSetting.isFinish)
        {
            case 10://Vip2
            case 13://Vip3
            case 15://VipTut
            case 3://speedrun
                GameSetting.Current_Coins += PriceFood;
                TopBar.instance.updateProcessXP(PriceFood);
                break;
        }
    }

    /// <summary>
    /// Waits the given time, then spawns a combo popup at the customer only if GameManage.coutCombo
    /// still equals number, so a chain that moved on shows nothing.
    /// </summary>
    IEnumerator comboStar(GameObject customer, float time,int number)
    {
        yield return new WaitForSeconds(time);
        print(customer.name);
        if (GameManage.coutCombo == number)
        {
            GameObject comboClone = Instantiate(Resources.Load("Prefab/Combo"), Vector3.one, Quaternion.identity) as GameObject;
            comboClone.transform.parent = customer.transform.parent;
            comboClone.transform.localScale = Vector3.one;
            comboClone.transform.localPosition = customer.transform.localPosition;
            comboClone.GetComponent<ComboController>().numberCombo = number;
            comboClone.SetActive(true);
        }
    }

    /// <summary>
    /// Spawns the combo prefab under the customer's parent at the customer's local position,
    /// labelled with number.
    /// </summary>
    void CallCombo(GameObject customer,int number)
    {
        GameObject comboClone = Instantiate(Resources.Load("Prefab/Combo"), Vector3.one, Quaternion.identity) as GameObject;
        comboClone.transform.SetParent(customer.transform.parent);
        comboClone.transform.localScale = Vector3.one;
        comboClone.transform.localPosition = customer.transform.localPosition;
        comboClone.GetComponent<ComboController>().numberCombo = number;
        comboClone.SetActive(true);
    }

    /// <summary>
    /// Empties the glass image and starts its clock with GameSetting.TimeSoda. Fast cooking halves
    /// it, for example 6 becomes 3. Dishes without a "Glass" child are left unchanged.
    /// </summary>
    public void StartFill()
    {
        if (this.transform.Find("Glass") != null)
        {
            this.transform.Find("Glass").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Restaurant2/glass0");
            GameObject clock = this.transform.Find("Clock").gameObject;
            clock.SetActive(true);
            clock.GetComponent<TimeCooking1>()._timeNum = GameSetting.TimeSoda;
            if (GameConstan.fastCooking)
            {
                clock.GetComponent<TimeCooking1>()._timeNum = GameSetting.TimeSoda/2f;
            }
        }
    }
	
}
