/*
 * Runs one level of a restaurant cooking game and publishes itself through the static instance.
 * OnEnable resets the per-level totals, turns on the pans and dishes the level uses, picks item
 * art by level range, and schedules customer spawning and a one-second countdown. InitChar fills
 * free order slots with customers and reschedules itself through Invoke, while Update calls
 * CheckGameOver every frame to compare coins, hearts or gems with the first star target and raise
 * the win, lose or buy-more panels. Winning banks the coins, shows any pending rate or
 * starter-pack popup, and loads the next scene behind a loading animation. Rate prompts, starter
 * packs and ads are paced by counters read from a plist cached in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PlistCS;
using Facebook.Unity;

public class GameManage : MonoBehaviour
{

    public static List<GameObject> _listCus = null;

    //Food in bottom
    public Image Item1;
    public Image Item2;
    public Image Item3;
    public Image Item4;
    public Image Item5;
    public Image Item6;
    public Image Item7;
    public Image Item8;
    public Image Item9;
    public Image Item10;

    //Save progress from square pan
    public static int num_customer;
    /// <summary>
    /// OnEnable activates the first GameSetting.Square_Pan_Num entries only when
    /// GameSetting.FoodID2 &gt; 0, so the array needs at least that many entries.
    /// </summary>
    public GameObject[] Square_Pan;
    public GameObject[] Clock_Square;
    /// <summary>
    /// Activated like Square_Pan: the first GameSetting.Dish_Hotdog_Num entries, only when FoodID2
    /// &gt; 0.
    /// </summary>
    public GameObject[] ListDish_Hotdog;
    public GameObject[] Effect_Done_Burger;
    //Save progress from round pan
    public GameObject[] Round_Pan;
    public GameObject[] Clock_Round;
    /// <summary>
    /// OnEnable activates the first GameSetting.Dish_Bugger_Num entries on every level.
    /// </summary>
    public GameObject[] ListDish_Bugger;
    public GameObject[] Fried;
    public GameObject[] Effect_Done_Hotdog;
    public Image[] Sausage;
    public Image[] Hotdog;
    public Image[] Meat;
    public Image[] Bugger;

    public GameObject RecycleBin;

    //Save progress from Machine
    public GameObject ClockMachine;
    public GameObject Soda;
    public GameObject ClockCoke;
    public GameObject Background;
    /// <summary>
    /// UpgradeCoke, UpgradeSoda and UpgradeSoda3 show one of Coke1 to Coke3, chosen by an upgrade
    /// level of 1 to 3. Any other level leaves all three as they were.
    /// </summary>
    public GameObject Coke1;
    public GameObject Coke2;
    public GameObject Coke3;
    public GameObject[] ClockCokeUp1;
    public GameObject[] ClockCokeUp2;
    /// <summary>
    /// OnEnable recreates these dictionaries for each level. Their keys are a prefix plus a slot
    /// index, such as "Meat0" or "Fried2", and every value starts at 0. StateMachine holds the
    /// single key "Machine".
    /// </summary>
    public Dictionary<string, int> SetState_Square_Pan;
    public Dictionary<string, int> SetState_ListDish_Hotdog;
    public Dictionary<string, int> Setstate_Machine;
    public Dictionary<string, int> SetState_Round_Pan;
    public Dictionary<string, int> SetState_ListDish_Bugger;
    public Dictionary<string, int> List_Fried;
    public Dictionary<string, int> StateMachine;

    /// <summary>
    /// InitChar indexes slots 0 to 3, so four entries are needed. The checkCus flag on each
    /// ListOrder marks that slot as taken by a customer.
    /// </summary>
    public GameObject[] ListOrders;
    /// <summary>
    /// InitChar only ever reads index 0 or 1, and tutorials force index 0.
    /// </summary>
    public Transform[] Spawnpoints;

    public GameObject[] ListFireWork;
    /// <summary>
    /// Customer prefabs. _rand picks the next one and cycles through the array.
    /// </summary>
    public GameObject[] Player;
    /// <summary>
    /// OnEnable seeds it with Range(0, 8), which gives 0 to 7. After that, every InitChar call adds
    /// one and wraps to 0 at Player.Length.
    /// </summary>
    protected int _rand;
    /// <summary>
    /// Shown once CountCus reaches GameSetting.CUS_NUM in the levels that cap customers.
    /// </summary>
    public GameObject closed;
    /// <summary>
    /// CheckGameOver and RemoveAllCoin only look at the first four entries.
    /// </summary>
    public GameObject[] coins;

    /// <summary>
    /// Assigned in OnEnable, so it points at the most recently enabled GameManage.
    /// </summary>
    public static GameManage instance;

    public Text _textMissionDone;
    public GameObject _gameWin, _gameLose, goldPopup, _CusBuy;
    public GameObject gemPopup;

    public GameObject _gameMission;

    public GameObject backgroundMusic;
    public GameObject _CusBuyTime;
    /// <summary>
    /// _StateGame latches once a result panel is raised, because CheckGameOver runs every frame and
    /// would otherwise raise the panel again. GameWin, the two buy methods and OnEnable clear it.
    /// _checkInitCus is set when InitChar's scan finds a free order slot and is cleared after a
    /// spawn.
    /// </summary>
    public bool _StateGame, _checkInitCus;
    public GameObject popupPause, PopupStarterPack;
    public static bool _isClaim;
    /// <summary>
    /// showSbrOrAds sets this flag and ShowAdsLoading consumes it.
    /// </summary>
    public bool showAdsGameoverLoading;
    public GameObject backgroundCruise, backgroundIndoor, backgroundOutdoor;
    public GameObject tableCruise, tableIndoor, tableOutdoor;

    //number mission done
    public static int _numberMissionDone;
    //coutCombo
    public static int coutCombo;
    /// <summary>
    /// Update adds Time.deltaTime to this every frame. This class never resets it.
    /// </summary>
    public static float coutTimeCombo;

    public GameObject panelPopUp;
    public NewTutorials newTutorials;

    /// <summary>
    /// settime is a parity counter shared by PauseGame and ResumeGame. idSpawnpoint is the
    /// Spawnpoints index for the next customer.
    /// </summary>
    int settime = 0, idSpawnpoint;
    /// <summary>
    /// The slot where InitChar starts its search. OnEnable picks it at random from 0 to 3.
    /// </summary>
    public int idListOrder;
    /// <summary>
    /// Customers spawned so far this level. The capped level types compare it with
    /// GameSetting.CUS_NUM.
    /// </summary>
    public int CountCus;
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    /// <summary>
    /// Pending flags. showRateCouter and showSbrOrAds set them, and ShowPendingPopup consumes them
    /// one per call.
    /// </summary>
    public bool hasRate;
    public bool hasStaterPack;


    public void GameWin()
    {
        // On level 30, until showCongratualation stores is_show_congrast = 1, this branch only
        // shows the congratulation prefab, hides panelPopUp and plays the click.
        if (GameSetting.Num_Levels == 30 && PlayerPrefs.GetInt("is_show_congrast") == 0)
        {
			showCongratualation();
			panelPopUp.SetActive (false);
			SoundManager.instance.SoundButtonClick ();
		}
		else
        {
            // A pending popup ends this call early. With both flags set, the first call shows the
            // rate popup, the second shows the starter pack, and only the third goes on to bank
            // coins and load the scene.
            if (ShowPendingPopup())
            {
                return;
            }
            // The integer Range excludes its upper bound, so it returns 0 to 3 and roughly one win
            // in four shows an ad here.
            if (UnityEngine.Random.Range(0, 4) == 0)
            {
                AdsC.instance.showAds();
            }
            _gameWin.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Music/loading_screen");
            _gameWin.GetComponent<AudioSource>().Play();
            if (GameSetting._gameState == GameSetting.GameState.isGameover)
            {
                GameSetting._gameState = GameSetting.GameState.isPlaying;
            }
            _StateGame = false;
            GameConstan.IsGameWin = false;
            // Moves the coins earned this level into the stored balance. OnEnable zeroes
            // Current_Coins at the start of the next level.
            GameConstan.AddCoin(GameSetting.Current_Coins);
            // Loads scene index 2 after 3 seconds, behind the loading prefab, under the root of
            // this object's hierarchy.
            loadingDay(this.transform.root, 3, 2);
            // Shows the extra ad that showSbrOrAds queued, if there is one.
            ShowAdsLoading();
        }
    }

    /// <summary>
    /// Shows the rate popup or the starter pack that the games played left pending, one a call;
    /// false when none is.
    /// </summary>
    public bool ShowPendingPopup()
    {
        if (hasRate)
        {
            hasRate = false;
            ShowRatePopUp();
            SoundManager.instance.SoundButtonClick ();
            return true;
        }
        if (hasStaterPack)
        {
            hasStaterPack = false;
            PopupStarterPack.SetActive(true);
            SoundManager.instance.SoundButtonClick ();
            return true;
        }
        return false;
    }

    public void GameOver()
    {
        _gameLose.SetActive(true);
    }

    /// <summary>
    /// Continue offer for the levels that cap customers. For 2 gems the level gets 3 fresh
    /// customers: the counters that CheckGameOver compares restart from zero, and InitChar starts
    /// spawning again after 1 second. With fewer than 2 gems, the gem shop popup opens instead.
    /// </summary>
    public void NeedCusbuy()
    {
        SoundManager.instance.SoundButtonClick();
        if (GameConstan.GetGem() >= 2)
        {
            // Clearing the latch lets CheckGameOver raise a result panel again once the new
            // customers are done.
            _StateGame = false;
            // CUS_NUM is replaced rather than increased, so the served and spawned counts below
            // must restart at 0 to line up with it.
            GameSetting.CUS_NUM = 3;
            num_customer = 0;
            idSpawnpoint = 0;
            CountCus = 0;
            TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
            Invoke("InitChar", 1);
            GameConstan.AddGem(-2);
            _CusBuy.SetActive(false);
            BackgroudMusic.Intance.PlayMusic();
            GameSetting._gameState = GameSetting.GameState.isPlaying;
        }
        else
        {
            gemPopup.SetActive(true);
        }

    }

    /// <summary>
    /// Continue offer for timed levels. For 2 gems, the countdown restarts at 30 seconds and the
    /// level resumes. Without enough gems, the gem shop popup opens.
    /// </summary>
    public void NeedTimeBuy()
    {
        SoundManager.instance.SoundButtonClick();
        if (GameConstan.GetGem() >= 2)
        {
            _StateGame = false;
            GameSetting.TIME_LEVEL = 30;
            TopBar.instance.updateProcessTimer();
            CountCus = 0;
            GameConstan.AddGem(-2);
            _CusBuyTime.SetActive(false);
            BackgroudMusic.Intance.PlayMusic();
            GameSetting._gameState = GameSetting.GameState.isPlaying;
        }
        else
        {
            gemPopup.SetActive(true);
        }
    }

    /// <summary>
    /// UpdateImage only calls this below level 31, so from there it always passes type 1.
    /// </summary>
    private void displayBG()
    {
        if (GameSetting.Num_Levels <= 35)
        {
            displayTypeBackground(1);
        }
        else
        {
            displayTypeBackground(2);
        }
    }

    /// <summary>
    /// Every case writes to backgroundCruise and tableCruise; only the sprite names differ, and
    /// case 1 and default load the same pair. Resources.Load returns null for a path it cannot
    /// find.
    /// </summary>
    private void displayTypeBackground(int typeBG)
    {
        switch (typeBG)
        {
            case 1:
                backgroundCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("BG-cruise");
                tableCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("table-cruise");
                break;
            case 2:
                backgroundCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("BG");
                tableCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("table-no");
                break;
            case 3:
                backgroundCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("BG-outdoor");
                tableCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("table-outdor");
                break;
            default:
                backgroundCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("BG-cruise");
                tableCruise.GetComponent<Image>().sprite = Resources.Load<Sprite>("table-cruise");
                break;
        }
    }

    void OnEnable()
    {
        // The static instance is set before any other setup, so scripts that use
        // GameManage.instance reach this object.
        instance = this;
        // UpdateImage clears the burnt and recycle-bin lose flags before CheckGameOver first runs
        // in Update.
        UpdateImage();
        PlayerController.hungry = false;
        num_customer = 0;
        // Zeroes the level totals, so the star comparisons in CheckGameOver only count what this
        // level earns.
        GameSetting.Current_Coins = 0;
        GameSetting.Current_Heart = 0;
        GameSetting.Current_Gems = 0;
        _rand = UnityEngine.Random.Range(0, 8);
        // Building new dictionaries avoids the exception Dictionary.Add throws on a duplicate key
        // if the object is enabled again.
        SetState_Round_Pan = new Dictionary<string, int>();
        SetState_Square_Pan = new Dictionary<string, int>();
        SetState_ListDish_Hotdog = new Dictionary<string, int>();
        SetState_ListDish_Bugger = new Dictionary<string, int>();
        Setstate_Machine = new Dictionary<string, int>();
        List_Fried = new Dictionary<string, int>();
        StateMachine = new Dictionary<string, int>();
        StateMachine.Add("Machine", 0);
        // The square pans and hotdog dishes only appear on levels with a second food (FoodID2 >
        // 0).
        if (GameSetting.FoodID2 > 0)
        {
            for (int i = 0; i < GameSetting.Square_Pan_Num; i++)
            {
                Square_Pan[i].SetActive(true);
                SetState_Square_Pan.Add("Sausage" + i, 0);
            }
        }
        // The three fried slots, Fried0 to Fried2, are added on every level.
        for (int k = 0; k < 3; k++)
        {
            List_Fried.Add("Fried" + k, 0);
        }
        for (int j = 0; j < GameSetting.Round_Pan_Num; j++)
        {
            Round_Pan[j].SetActive(true);
            SetState_Round_Pan.Add("Meat" + j, 0);
        }
        for (int l = 0; l < GameSetting.Dish_Bugger_Num; l++)
        {
            ListDish_Bugger[l].SetActive(true);
            SetState_ListDish_Bugger.Add("Bugger" + l, 0);
        }
        if (GameSetting.FoodID2 > 0)
        {
            for (int i2 = 0; i2 < GameSetting.Dish_Hotdog_Num; i2++)
            {
                ListDish_Hotdog[i2].SetActive(true);
                SetState_ListDish_Hotdog.Add("Hotdog" + i2, 0);
            }
        }
        idListOrder = UnityEngine.Random.Range(0, 4);
        // The first customer arrives after a random delay drawn from
        // GameSetting.ListTimeCusRandom. The countdown starts at once and ticks every second.
        Invoke("InitChar", UnityEngine.Random.Range(GameSetting.ListTimeCusRandom[0], GameSetting.ListTimeCusRandom[1]));
        InvokeRepeating("CountDownTimer", 0, 1);
        // Each active booster uses up one charge when a level starts.
        if (GameConstan.notFire)
        {
            GameConstan.AddNumberNotFire(-1);
        }
        if (GameConstan.doubleCoin)
        {
            GameConstan.AddNumberDoubleCoin(-1);
        }
        if (GameConstan.fastCooking)
        {
            GameConstan.AddNumberFastCook(-1);
        }
        _textMissionDone.text = GameConstan.getNumberMission().ToString();
        GameSetting.isFBLogin = true;
        GameSetting.isTestGame = false;
        _StateGame = false;
    }

    public void toggleMusic()
    {
        // The sprite is set before the music object is toggled. Turning music off gives the button
        // "sound-btn-on", and turning it on gives "sound-btn-off".
        if (backgroundMusic.activeSelf)
        {
            popupPause.transform.Find("ButtonSound").GetComponent<Image>().sprite = Resources.Load<Sprite>("sound-btn-on");
            backgroundMusic.SetActive(false);
        }
        else
        {
            popupPause.transform.Find("ButtonSound").GetComponent<Image>().sprite = Resources.Load<Sprite>("sound-btn-off");
            backgroundMusic.SetActive(true);
        }
    }

    public void PauseGame()
    {
        // Pausing is ignored while any of the three tutorial panels is showing.
        if (TutorialController.instance != null && TutorialController.instance.gameObject.activeInHierarchy)
            return;
        if (TutorialRes2.instance != null && TutorialRes2.instance.gameObject.activeInHierarchy)
            return;
        if (TutorialRes3.instance != null && TutorialRes3.instance.gameObject.activeInHierarchy)
            return;
        // The state switches to isPause before the gold popup check, so with the gold popup open
        // the state changes while the time scale and pause popup are left untouched.
        GameSetting._gameState = GameSetting.GameState.isPause;
        SoundManager.instance.SoundButtonClick();

        if (goldPopup.activeInHierarchy)
        {
            return;
        }
        // settime flips between 1 and 0 on each call. The time scale is set to 0 afterwards either
        // way, so the game is always frozen when the pause popup opens. The parity matters to
        // ResumeGame.
        settime++;
        if (settime == 1)
        {
            Time.timeScale = 0f;
        }
        else {
            Time.timeScale = 1f;
            settime = 0;
        }
        Time.timeScale = 0f;
        popupPause.SetActive(true);
        // Reads the plist text cached under KEY_CONTENT_PLIST. The indexer throws
        // KeyNotFoundException if AdsOnPause is missing.
        Dictionary<string, object> res = (Dictionary<string, object>)Plist.readPlistSource(PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
        PlayerPrefs.SetString("AdsOnPause", res["AdsOnPause"].ToString());
        if (PlayerPrefs.GetString("AdsOnPause") == "ON")
        {
        }
    }

    /// <summary>
    /// Resuming needs settime to reach 2. After one PauseGame from 0, settime is 1, so this call
    /// makes it 2, restores time scale 1, resets settime to 0 and sets isPlaying. If PauseGame ran
    /// twice first, settime is back at 0, and two ResumeGame calls are needed.
    /// </summary>
    public void ResumeGame()
    {
        settime++;
        if (settime == 1)
        {
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
            settime = 0;
            GameSetting._gameState = GameSetting.GameState.isPlaying;
        }
    }

    public void QuitMission()
    {
        _gameMission.gameObject.SetActive(false);
    }

    /// <summary>
    /// Spawns at most one customer into a free order slot and keeps the spawning going by calling
    /// itself again through Invoke. Nothing is spawned or rescheduled while the win or lose panel
    /// is active.
    /// </summary>
    public void InitChar()
    {
        if (_gameWin.activeInHierarchy || _gameLose.activeInHierarchy) {
            return;
        }
        // Chooses the spawn point: 0 wraps to 1, and anything above 1 wraps to 0.
        idSpawnpoint++;
        if (idSpawnpoint > 1)
        {
            idSpawnpoint = 0;
        }
        // Tutorials always use order slot 0 and spawn point 0.
        if (TutorialController.isTutorial || TutorialRes2.isTutorial || TutorialRes3.isTutorial)
        {
            idListOrder = 0;
            idSpawnpoint = 0;
        }
        // The isFinish values fall into two groups, matching CheckGameOver. Cases 1, 3, 4, 5, 9
        // and 11 to 15 cap the level at CUS_NUM customers. Cases 2, 6, 7, 8 and 10 are timed and
        // spawn without a cap.
        switch (GameSetting.isFinish)
        {
            case 1:
            case 3:
            case 4:
            case 5:
            case 9:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
                // Once CountCus reaches CUS_NUM nothing is rescheduled, so spawning stops until
                // NeedCusbuy resets CountCus and invokes InitChar again.
                if (CountCus < GameSetting.CUS_NUM)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (ListOrders[i].GetComponent<ListOrder>().checkCus == false)
                        {
                            _checkInitCus = true;
                            break;
                        }
                    }
                    // CheckOutInitCustomer holds a spawn back during tutorials. The call then
                    // retries every second.
                    if (CheckOutInitCustomer())
                    {
                        Invoke("InitChar", 1f);
                    }
                    else
                      if (_checkInitCus && !_CusBuyTime.activeInHierarchy)
                    {

                        // Walks the slots cyclically from idListOrder, with 3 wrapping to 0, and
                        // spawns into the first slot whose checkCus is false.
                        while (true)
                        {
                            if (ListOrders[idListOrder].GetComponent<ListOrder>().checkCus == false)
                            {
                                // worldPositionStays is false and localPosition is set again, so
                                // the customer sits at the spawn point's local position inside
                                // Background. Sibling index 0 draws it behind the other children.
                                var customer = Instantiate(Player[_rand], Spawnpoints[idSpawnpoint].localPosition, Quaternion.identity);
                                customer.transform.SetParent(Background.transform, false);
                                customer.transform.localPosition = Spawnpoints[idSpawnpoint].localPosition;
                                customer.transform.SetSiblingIndex(0);
                                // The customer walks to the chosen order slot. indexCustomer is
                                // 1-based: _rand 0 gives 1.
                                customer.GetComponent<PlayerController>()._target = ListOrders[idListOrder].transform;
                                customer.GetComponent<PlayerController>().indexCustomer = _rand + 1;
                                // The next call is scheduled before the count goes up. With
                                // CUS_NUM 5 and CountCus 4, a call is scheduled, CountCus becomes
                                // 5 and closed is shown. When that scheduled call runs, 5 < 5 is
                                // false and it does nothing.
                                if (CountCus < GameSetting.CUS_NUM)
                                {
                                    Invoke("InitChar", UnityEngine.Random.Range(GameSetting.ListTimeCusRandom[0], GameSetting.ListTimeCusRandom[1]));
                                }
                                CountCus++;
                                if (CountCus >= GameSetting.CUS_NUM)
                                {
                                    closed.SetActive(true);

                                }
                                // Marks the slot as taken, so later scans skip it until ListOrder
                                // clears the flag.
                                ListOrders[idListOrder].GetComponent<ListOrder>().checkCus = true;
                                // The top bar shows how many customers are still to come, for
                                // example 10 − 3 = 7.
                                TopBar.instance.txtCUS_NUM.text = (GameSetting.CUS_NUM - CountCus).ToString();
                                TopBar.instance.numberCus = (GameSetting.CUS_NUM - CountCus);
                                TopBar.instance.updateProcess();
                                _checkInitCus = false;
                                break;
                            }
                            if (idListOrder < 3)
                            {
                                idListOrder++;
                            }
                            else {
                                idListOrder = 0;
                            }
                        }
                    }
                    else
                    {
                        // No free slot, or the time-buy panel is open: try again in 1 second.
                        Invoke("InitChar", 1f);
                    }
                }
                break;
            case 2:
            case 6:
            case 7:
            case 8:
            case 10:
                // Same flow as the capped group, but with no customer limit, no closed sign and no
                // top bar update.
                for (int i = 0; i < 4; i++)
                {
                    if (ListOrders[i].GetComponent<ListOrder>().checkCus == false)
                    {
                        _checkInitCus = true;
                        break;
                    }
                }
                if (CheckOutInitCustomer())
                {
                    Invoke("InitChar", 1f);
                }
                else
                    if (_checkInitCus && !_CusBuyTime.activeInHierarchy)
                {

                    while (true)
                    {
                        if (ListOrders[idListOrder].GetComponent<ListOrder>().checkCus == false)
                        {
                            var customer = Instantiate(Player[_rand], Spawnpoints[idSpawnpoint].localPosition, Quaternion.identity);
                            customer.transform.SetParent(Background.transform, false);
                            customer.transform.localPosition = Spawnpoints[idSpawnpoint].localPosition;
                            customer.transform.SetSiblingIndex(0);
                            customer.GetComponent<PlayerController>()._target = ListOrders[idListOrder].transform;
                            customer.GetComponent<PlayerController>().indexCustomer = _rand + 1;
                            // Timed levels always schedule the next customer, because the
                            // countdown ends them rather than a customer count.
                            Invoke("InitChar", UnityEngine.Random.Range(GameSetting.ListTimeCusRandom[0], GameSetting.ListTimeCusRandom[1]));
                            CountCus++;
                            ListOrders[idListOrder].GetComponent<ListOrder>().checkCus = true;
                            _checkInitCus = false;
                            break;
                        }
                        if (idListOrder < 3)
                        {
                            idListOrder++;
                        }
                        else
                        {
                            idListOrder = 0;
                        }
                    }
                }
                else
                {
                    Invoke("InitChar", 1f);
                }
                break;

        }

        // Advances the spawn point and prefab for the next call. With 8 prefabs, _rand goes 7 → 8
        // → 0.
        idSpawnpoint++;
        _rand++;
        if (_rand >= Player.Length)
        {
            _rand = 0;
        }
    }

    void Update()
    {
        // The combo clock advances every frame, and the result check runs every frame.
        coutTimeCombo += Time.deltaTime;
        CheckGameOver();
    }

    void CheckGameOver()
    {
        // In capped levels the result waits while any customer's local x is strictly between −700
        // and 700, or while any of the first four coins is still active. So the panel appears only
        // after the last customer has left and the coins are collected.
        if (GameSetting.isFinish == 1 || GameSetting.isFinish == 3 || GameSetting.isFinish == 4 || GameSetting.isFinish == 5 || GameSetting.isFinish == 9 || GameSetting.isFinish == 11 || GameSetting.isFinish == 12 || GameSetting.isFinish == 13 || GameSetting.isFinish == 14 || GameSetting.isFinish == 15)
        {
            PlayerController[] allPlayerController = FindObjectsOfType<PlayerController>();
            if (allPlayerController.Length > 0)
            {
                for (int i = 0; i < allPlayerController.Length; i++)
                {
                    if (allPlayerController[i].transform.localPosition.x < 700)
                    {
                        if (allPlayerController[i].transform.localPosition.x > -700)
                        {
                            return;
                        }
                    }
                }
            }
            for (int l = 0; l < 4; l++)
            {
                if (coins[l].activeInHierarchy) {
                    return;
                }
            }
        }
        // Each case compares one total (coins, hearts or gems) with GameSetting.STAR1. Capped
        // levels judge when num_customer reaches CUS_NUM, and timed levels judge when TIME_LEVEL
        // reaches 0. Falling short raises a buy panel, and meeting the target raises _gameWin;
        // either way the _StateGame latch stops a repeat.
        switch (GameSetting.isFinish)
        {
            case 1:
                // With CUS_NUM 10 and STAR1 200, serving the tenth customer with 180 coins opens
                // the buy-customers panel. With 220 coins, and all 10 spawned, it opens the win
                // panel.
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame && GameSetting.CUS_NUM - CountCus == 0 && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 2:
                // Timed coin level: at 0 seconds a shortfall opens the buy-time panel and sends
                // every customer away. Reaching the target clears the coins left on the table,
                // then shows the win panel.
                if (GameSetting.TIME_LEVEL == 0 && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuyTime.SetActive(true);
                    _StateGame = true;
                    RemoveCustomer();
                }
                else
                    if (GameSetting.TIME_LEVEL == 0 && GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame)
                {
                    RemoveAllCoin();
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 3:
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Heart < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Heart >= GameSetting.STAR1 && !_StateGame && GameSetting.CUS_NUM - CountCus == 0 && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 4:
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Gems < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Gems >= GameSetting.STAR1 && !_StateGame && GameSetting.CUS_NUM - CountCus == 0 && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 5:
                // PlayerController.hungry loses the level at once. This branch sets no latch, so
                // the lose panel is activated again every frame while the flag stays set.
                if (PlayerController.hungry)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame && GameSetting.CUS_NUM - CountCus == 0 && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 6:
                // Restaurant 1 levels check DragButton and DragButton1. Cases 11, 12 and 15 also
                // check DragButton2. UpdateImage clears the flags of every restaurant.
                if (DragButton.isBurnt || DragButton1.isBurnt)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                // Same timed coin check as case 2, reached only when nothing has burnt.
                if (GameSetting.TIME_LEVEL == 0 && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuyTime.SetActive(true);
                    _StateGame = true;
                    RemoveCustomer();
                }
                else
                      if (GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame && GameSetting.TIME_LEVEL == 0)
                {
                    RemoveAllCoin();
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 7:
                // An item thrown in the recycle bin loses the level. Only the first restaurant's
                // two drag buttons are checked here.
                if (DragButton.ItemsRecycleBin || DragButton1.ItemsRecycleBin)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (GameSetting.TIME_LEVEL == 0 && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuyTime.SetActive(true);
                    _StateGame = true;
                    RemoveCustomer();
                }
                else
                     if (GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame && GameSetting.TIME_LEVEL == 0)
                {
                    RemoveAllCoin();
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 8:
                if (PlayerController.hungry)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (GameSetting.TIME_LEVEL == 0 && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuyTime.SetActive(true);
                    _StateGame = true;
                    RemoveCustomer();
                }
                else
                     if (GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame && GameSetting.TIME_LEVEL == 0)
                {
                    RemoveAllCoin();
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            // Cases 9 and 11 to 15 win once every customer is served and the target is met. Unlike
            // cases 1, 3, 4 and 5, they do not also check CountCus against CUS_NUM.
            case 9:
                if (DragButton.ItemsRecycleBin || DragButton1.ItemsRecycleBin)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 10:
                // Timed level that counts hearts instead of coins.
                if (GameSetting.TIME_LEVEL == 0 && GameSetting.Current_Heart < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuyTime.SetActive(true);
                    _StateGame = true;
                    RemoveCustomer();
                }
                else
                      if (GameSetting.Current_Heart >= GameSetting.STAR1 && !_StateGame && GameSetting.TIME_LEVEL == 0)
                {
                    RemoveAllCoin();
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 11:
                // The three-restaurant variant of case 6: any of the three drag buttons burning
                // loses the level.
                if (DragButton.isBurnt || DragButton1.isBurnt || DragButton2.isBurnt)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Coins < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Coins >= GameSetting.STAR1 && !_StateGame && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 12:
                // Recycle-bin loss across all three drag buttons, judged on gems.
                if (DragButton.ItemsRecycleBin || DragButton1.ItemsRecycleBin || DragButton2.ItemsRecycleBin)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Gems < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Gems >= GameSetting.STAR1 && !_StateGame && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 13:
                // Cases 13 and 14 combine the hungry loss with a heart or gem target.
                if (PlayerController.hungry)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Heart < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Heart >= GameSetting.STAR1 && !_StateGame && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 14:
                if (PlayerController.hungry)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Gems < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Gems >= GameSetting.STAR1 && !_StateGame && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
            case 15:
                // Recycle-bin loss across all three drag buttons, judged on hearts.
                if (DragButton.ItemsRecycleBin || DragButton1.ItemsRecycleBin || DragButton2.ItemsRecycleBin)
                {
                    _gameLose.SetActive(true);
                    return;
                }
                if (num_customer == GameSetting.CUS_NUM && GameSetting.Current_Heart < GameSetting.STAR1 && !_StateGame)
                {
                    _CusBuy.SetActive(true);
                    _StateGame = true;
                }
                else
                      if (GameSetting.Current_Heart >= GameSetting.STAR1 && !_StateGame && num_customer == GameSetting.CUS_NUM)
                {
                    _gameWin.SetActive(true);
                    _StateGame = true;
                }
                break;
        }
    }

    /// <summary>
    /// Destroys the uncollected coins among the first four before a timed level's win panel opens.
    /// </summary>
    public void RemoveAllCoin()
    {
        for (int l = 0; l < 4; l++)
        {
            if (coins[l].activeInHierarchy)
            {
                coins[l].GetComponent<CoinsEffect>().DestroyCoins();
            }
        }
    }

    public void RemoveCustomer()
    {
        // FindObjectsOfType only returns active objects, so only customers currently in the scene
        // are removed.
        PlayerController[] allPlayerController = FindObjectsOfType<PlayerController>();
        for (int i = 0; i < allPlayerController.Length; i++)
        {
            allPlayerController[i].RemoveCharacter();
        }
    }

    /// <summary>
    /// Returning true holds the next customer back. In the first restaurant's tutorial, the second
    /// customer waits for step 6, the third waits for step 9, and none spawn from step 10 on. In
    /// the other two tutorials, only one customer ever spawns.
    /// </summary>
    bool CheckOutInitCustomer()
    {
        if (TutorialController.isTutorial && CountCus == 1 && TutorialController.CurrentStep != 6)
        {
            return true;
        }
        if (TutorialController.isTutorial && CountCus == 2 && TutorialController.CurrentStep != 9)
        {
            return true;
        }
        if (TutorialController.isTutorial && TutorialController.CurrentStep >= 10)
        {
            return true;
        }
        if ((TutorialRes2.isTutorial || TutorialRes3.isTutorial))
        {
            if (CountCus == 1)
            {
                return true;
            }
        }
        return false;
    }

    void CountDownTimer()
    {
        // Counts down once per second while time is left, the gold popup is closed and the first
        // tutorial is not running. It stops at 0, which is the value the timed cases in
        // CheckGameOver wait for. The label is refreshed on every tick.
        if (GameSetting.TIME_LEVEL > 0 && !goldPopup.activeInHierarchy && !TutorialController.isTutorial)
        {
            GameSetting.TIME_LEVEL--;
        }
        TopBar.instance.txtTimer.text = GameSetting.TIME_LEVEL.ToString();
    }
    IEnumerator LoadNewScene(int time, int idScene)
    {
        // WaitForSeconds counts scaled time. After the wait, the loop yields one frame at a time
        // until the asynchronous load is done.
        yield return new WaitForSeconds(time);
        AsyncOperation async = SceneManager.LoadSceneAsync(idScene);
        while (!async.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Starts the timed scene load, then overlays the Loading prefab under the given transform. The
    /// parameter hides the component's own transform. The prefab must contain an Animlogo child
    /// with a LoadingAnimation, whose load time is set to 5 before it starts.
    /// </summary>
    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        StartCoroutine(LoadNewScene(timeAnimation, nextScene));
        GameObject loadingScreen = (GameObject)Instantiate(Resources.Load("Loading"));
        loadingScreen.transform.SetParent(transform);
        loadingScreen.transform.localPosition = Vector3.zero;
        loadingScreen.transform.localScale = Vector3.one;
        loadingScreen.transform.Find("Animlogo").GetComponent<LoadingAnimation>().timeLoad = 5;
        loadingScreen.transform.Find("Animlogo").GetComponent<LoadingAnimation>().Animation();
    }


    /// <summary>
    /// The item art comes from the current restaurant's upgrade level: levels 71 and up, 31–70, or
    /// 1–30. The lose flags of all three restaurants are reset for the new level.
    /// </summary>
    void UpdateImage()
    {
        DragButton.isBurnt = DragButton1.isBurnt = DragButton2.isBurnt = false;
        DragButton.ItemsRecycleBin = DragButton1.ItemsRecycleBin = DragButton2.ItemsRecycleBin = false;
        if (GameSetting.Num_Levels >= 71)
        {
            // Each path uses the item's upgrade level. For example, Cheese2Up2 = 2 loads
            // "Restaurant3/Up2/cheese".
            Item1.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.Cheese2Up2 + "/cheese");
            Item2.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.Meat2Up2 + "/meat");
            Item3.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.SaladUp2 + "/salad");
            Item4.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.GuacaoleUp2 + "/guacamole");
            Item5.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito");
            Item6.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco");
            Item7.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.ChilliUp2 + "/chilli");
            Item8.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.YorgurtUp2 + "/yogurt");
            Item9.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.MachineNachoUp2 + "/nacho_machine");
            Item10.sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.Soda2Up2 + "/freezer");
            UpgradeSoda3();
            DragButton2.isBurnt = false;
            DragButton2.ItemsRecycleBin = false;
        }
        else
        if (GameSetting.Num_Levels >= 31)
        {
            Item1.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.Cheese2Up + "/cheese");
            Item2.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.Meat2Up + "/meat");
            Item3.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.SaladUp + "/salad");
            Item4.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.GuacaoleUp + "/guacamole");
            Item5.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito");
            Item6.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco");
            Item7.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.ChilliUp + "/chilli");
            Item8.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.YorgurtUp + "/yogurt");
            Item9.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.MachineNachoUp + "/nacho_machine");
            Item10.sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.Soda2Up + "/freezer");
            UpgradeSoda();

            DragButton1.isBurnt = false;
            DragButton1.ItemsRecycleBin = false;
        }
        else
        {
            // Only the first restaurant's levels swap the background and table art.
            displayBG();
            Item1.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.MeatUp + "/burgers");
            Item2.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.SausageUp + "/hotdogs");
            Item3.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burgerbun");
            Item4.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.HotdogUp + "/hotdogbun");
            Item5.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.TomatoUp + "/tomato");
            Item6.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.LettuceUp + "/lettuce");
            Item7.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.CheeseUp + "/cheese");
            Item8.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.ChetkupUp + "/ketchup");
            Item9.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.MachineUp + "/Machine0");
            Item10.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.CokeUp + "/coke");
            UpgradeCoke();
            DragButton.isBurnt = false;
            DragButton.ItemsRecycleBin = false;
        }
    }

    /// <summary>
    /// Shows the coke machine that matches CokeUp (1, 2 or 3). Any other value leaves all three as
    /// they were.
    /// </summary>
    void UpgradeCoke()
    {
        switch (GameSetting.CokeUp)
        {
            case 1:
                Coke1.SetActive(true);
                Coke2.SetActive(false);
                Coke3.SetActive(false);
                break;
            case 2:
                Coke1.SetActive(false);
                Coke2.SetActive(true);
                Coke3.SetActive(false);
                break;
            case 3:
                Coke1.SetActive(false);
                Coke2.SetActive(false);
                Coke3.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Like UpgradeCoke, but driven by Soda2Up, and it also starts filling the DragOderFood1 parts.
    /// Each object is activated before GetComponentsInChildren runs, because by default that call
    /// skips inactive objects. Level 1 fills the component on Coke1 itself.
    /// </summary>
    void UpgradeSoda()
    {
        switch (GameSetting.Soda2Up)
        {
            case 1:
                Coke1.SetActive(true);
                Coke2.SetActive(false);
                Coke3.SetActive(false);
                Coke1.GetComponent<DragOderFood1>().StartFill();
                break;
            case 2:
                Coke1.SetActive(false);
                Coke2.SetActive(true);
                Coke3.SetActive(false);
                foreach (var item in Coke2.GetComponentsInChildren<DragOderFood1>())
                {
                    item.StartFill();
                }
                break;
            case 3:
                Coke1.SetActive(false);
                Coke2.SetActive(false);
                Coke3.SetActive(true);
                foreach (var item in Coke3.GetComponentsInChildren<DragOderFood1>())
                {
                    item.StartFill();
                }
                break;
        }
    }

    /// <summary>
    /// The third restaurant's version of UpgradeSoda. It reads Soda2Up2 and starts DragOderFood2
    /// components instead.
    /// </summary>
    void UpgradeSoda3()
    {
        switch (GameSetting.Soda2Up2)
        {
            case 1:
                Coke1.SetActive(true);
                Coke2.SetActive(false);
                Coke3.SetActive(false);
                Coke1.GetComponent<DragOderFood2>().StartFill();
                break;
            case 2:
                Coke1.SetActive(false);
                Coke2.SetActive(true);
                Coke3.SetActive(false);
                foreach (var item in Coke2.GetComponentsInChildren<DragOderFood2>())
                {
                    item.StartFill();
                }
                break;
            case 3:
                Coke1.SetActive(false);
                Coke2.SetActive(false);
                Coke3.SetActive(true);
                foreach (var item in Coke3.GetComponentsInChildren<DragOderFood2>())
                {
                    item.StartFill();
                }
                break;
        }
    }

    /// <summary>
    /// Decides after a game whether to queue a rating prompt. If the player has already rated, or
    /// prompting is turned off, or this game is not a prompt game, it passes the stored lost + won
    /// count to showSbrOrAds instead.
    /// </summary>
    public void showRateCouter(int numberGameover)
    {
        Dictionary<string, object> res = (Dictionary<string, object>)Plist.readPlistSource(PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
        if (PlayerPrefs.HasKey("isAlreadyRateGame"))
        {
            Debug.Log("i'm rated this game");
            showSbrOrAds(PlayerPrefs.GetInt("indextGameLost") + PlayerPrefs.GetInt("IndextGameWin"));
            return;
        }
        // Copies the plist settings into PlayerPrefs and then reads them back. int.Parse throws on
        // text that is not a number.
        PlayerPrefs.SetString("rateCounter1", res["rateCounter1"].ToString());
        PlayerPrefs.SetString("rateCounter2", res["rateCounter2"].ToString());
        PlayerPrefs.SetString("CanRate_", res["CanRate_"].ToString());
        PlayerPrefs.SetString("RateSystem", res["RateSystem"].ToString());
        int rate1 = int.Parse(PlayerPrefs.GetString("rateCounter1"));
        int rate2 = int.Parse(PlayerPrefs.GetString("rateCounter2"));
        string CanRate = PlayerPrefs.GetString("CanRate_");
        string RateSystem = PlayerPrefs.GetString("RateSystem");
        Debug.Log("RateSystem ======== " + RateSystem);
        PlayerPrefs.SetString("rateText", res["rateText"].ToString());
        PlayerPrefs.SetString("rateTextStand", res["rateTextStand"].ToString());
        if (CanRate == "YES")
        {
            // For the first 2 × rate1 games, a prompt comes every rate1 games. After that, a
            // prompt comes whenever (games − rate1) is a multiple of rate2. With rate1 3 and rate2
            // 5, prompts come at 3, 6, 8, 13 and 18.
            if (numberGameover > 0 && numberGameover <= 2 * rate1)
            {
                if (numberGameover % rate1 == 0)
                {
                    // ON and OFF select the prompt style; any other RateSystem value leaves
                    // RatingManager.showRateStand unchanged.
                    if (RateSystem == "ON")
                    {
                        RatingManager.showRateStand = false;
                    }
                    if (RateSystem == "OFF")
                    {
                        RatingManager.showRateStand = true;
                    }
                    // This only sets hasRate. The popup itself appears the next time
                    // ShowPendingPopup runs.
                    ShowRate();
                }
                else
                {
                    showSbrOrAds(PlayerPrefs.GetInt("indextGameLost") + PlayerPrefs.GetInt("IndextGameWin"));
                }
            }
            else
            {
                if ((numberGameover - rate1) % rate2 == 0)
                {
                    if (RateSystem == "ON")
                    {
                        RatingManager.showRateStand = false;
                    }
                    if (RateSystem == "OFF")
                    {
                        RatingManager.showRateStand = true;
                    }
                    ShowRate();
                }
                else
                {
                    showSbrOrAds(PlayerPrefs.GetInt("indextGameLost") + PlayerPrefs.GetInt("IndextGameWin"));
                }
            }
        }
        else
        {
            showSbrOrAds(PlayerPrefs.GetInt("indextGameLost") + PlayerPrefs.GetInt("IndextGameWin"));
        }
    }

    public void ShowRate()
    {
        hasRate = true;
    }

    /// <summary>
    /// Adds the Rating prefab as a child of this object, centred and at unit scale.
    /// </summary>
    public void ShowRatePopUp()
    {
        GameObject rating = (GameObject)Instantiate(Resources.Load("Prefab/Rating"));
        rating.transform.SetParent(this.transform);
        rating.transform.localPosition = Vector3.zero;
        rating.transform.localScale = Vector3.one;
        rating.SetActive(true);
    }

    /// <summary>
    /// Instantiates the same Rating prefab in the same way as ShowRatePopUp.
    /// </summary>
    public void showRateStand()
    {
        GameObject rating = (GameObject)Instantiate(Resources.Load("Prefab/Rating"));
        rating.transform.SetParent(this.transform);
        rating.transform.localPosition = Vector3.zero;
        rating.transform.localScale = Vector3.one;
        rating.SetActive(true);

    }
    public void showSbrOrAds(int indexGameOver)
    {
        Dictionary<string, object> res = (Dictionary<string, object>)Plist.readPlistSource(PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
        // Once the starter pack has been bought, neither the pack nor an ad is queued.
        if (PlayerPrefs.HasKey("is_buy_starter_pack"))
        {
            Debug.Log("i'm BuyStarterpack this game");
            return;
        }
        PlayerPrefs.SetString("AdsShowEvery", res["AdsShowEvery"].ToString());
        PlayerPrefs.SetString("SPShowEvery", res["SPShowEvery"].ToString());
        // The starter pack is tested first, so a count divisible by both intervals only queues the
        // pack. With SPShowEvery 4 and AdsShowEvery 2, game 2 shows an ad, game 4 queues the pack
        // and game 6 shows an ad. Without internet a pack game shows nothing, because the ad
        // branch is an else.
        if ((indexGameOver > 0) && (indexGameOver % int.Parse(PlayerPrefs.GetString("SPShowEvery")) == 0))
        {
            if (SkeletonIRVExample.HasInternet())
            {
                hasStaterPack = true;
                Debug.Log("show SP");
            }
        }
        else
            if (indexGameOver > 0 && (indexGameOver % int.Parse(PlayerPrefs.GetString("AdsShowEvery")) == 0))
        {
            // Any earlier purchase (the buyAnyThing key) skips the ad.
            if (PlayerPrefs.HasKey("buyAnyThing"))
            {
                return;
            }
            // Shows an ad now and also flags one more for ShowAdsLoading, which GameWin calls.
            AdsC.instance.showAds();
            showAdsGameoverLoading = true;

        }
    }
    public void ShowAdsLoading()
    {
        // A one-shot flag: it is cleared after one ad, so later calls show nothing until
        // showSbrOrAds sets it again.
        if (showAdsGameoverLoading)
        {
            AdsC.instance.showAds();
            showAdsGameoverLoading = false;
            Debug.Log("ShowAdsLoading-------------------" + showAdsGameoverLoading);
        }
    }

    void showCongratualation()
    {
        GameObject con = (GameObject)Instantiate(Resources.Load("Prefab/Congratualation"));
        con.transform.SetParent(this.transform);
        con.transform.localPosition = Vector3.zero;
        con.transform.localScale = Vector3.one;
        con.SetActive(true);
        // Storing the flag makes GameWin's level-30 check fail from now on, so the congratulation
        // is shown only once.
        PlayerPrefs.SetInt("is_show_congrast", 1);
    }
}
