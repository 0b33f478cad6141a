/*
 * Runs one restaurant customer from arrival to departure. Update walks the customer to its _target
 * slot. On arrival it picks a Food_ID, with tutorial overrides, and ShowOrder spawns the matching
 * order prefab under MenuOrder and fills the three idFood slots, using fixed ids or the Random*
 * helpers that roll an item variant for the current level tier. While the order is open, _timeLeft
 * drives the animator moods and the sounds. The order closes either when CheckDone sets
 * isOrderDone after a call to OrderDone, or when the wait reaches GameSetting.TIME_CUS; Update
 * then clears the slots, pays coins or frees the seat, and walks the customer off to be destroyed
 * six seconds later. OrderSussuce and cupcakeEat react to single served items by resetting the
 * wait and playing the eating animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Seat the customer walks to; Update reads its ListOrder component to mark the seat taken,
    /// free it, or show the coin reward there.
    /// </summary>
    public Transform _target;
    /// <summary>
    /// Order banner shown while the order is open; its CountTimeOrder gets TIME_CUS as its wait and
    /// is told to reset whenever an item is served.
    /// </summary>
    public GameObject _OrderBanner;
    /// <summary>
    /// Set to true in OnEnable for isFinish values 3, 10, 13 and 15; it is not reset to false
    /// there.
    /// </summary>
    public bool isHeart;
    /// <summary>
    /// Start plays the walking sound only for customer kinds 1, 2, 4, 8 and 9.
    /// </summary>
    public int indexCustomer;
    /// <summary>
    /// Reward level that CheckDone sets from how long the order waited and that Update hands to the
    /// seat's CoinsEffect; it stays 0 for a fresh instance when the wait was 25 seconds or more.
    /// </summary>
    private int bonus;
    private bool isBoy;
    /// <summary>
    /// Three order slots holding the ids of the items this customer wants; ShowOrder writes them,
    /// and Update sets all three back to 0 when the customer leaves.
    /// </summary>
    public int[] idFood;
    /// <summary>
    /// True once the order has been placed; it stops Update from placing a second order and enables
    /// the waiting and leaving logic.
    /// </summary>
    public bool isOrder;
    /// <summary>
    /// Set by CheckDone 0.7 s after OrderDone; it makes the next Update close the order as served
    /// instead of as timed out.
    /// </summary>
    public bool isOrderDone;
    /// <summary>
    /// Order layout number in the range 1..NUM_FOOD; ShowOrder loads prefab "Food" plus this number
    /// and fills the slots for that layout.
    /// </summary>
    public int Food_ID;
    /// <summary>
    /// Seconds waited since the order was placed or since the last served item; it drives the mood
    /// animations, the angry sound and the timeout.
    /// </summary>
    public float _timeLeft;
    /// <summary>
    /// Copy of _timeLeft taken when OrderDone is called, so the bonus in CheckDone uses the wait at
    /// that moment and not after the 0.7 s delay.
    /// </summary>
    private float timeCout;
    public Image[] imgFood;
    /// <summary>
    /// Animator fetched in Start; Update and the serve handlers switch its Move, State1 to State4
    /// and isState5 parameters.
    /// </summary>
    private Animator anim;
    private bool stateOrder1 = false;
    private bool stateOrder2 = false;
    private bool stateOrder3 = false;
    /// <summary>
    /// True once the customer is leaving; it blocks the walk to the seat, stops the wait timer and
    /// makes Update move the customer to the right.
    /// </summary>
    private bool hideOrderBanner = false;
    /// <summary>
    /// Makes sure the State4 animator flag is raised only once per customer after the 25 second
    /// mark.
    /// </summary>
    private bool setAim;
    public GameObject FrieEffect1;
    public GameObject FrieEffect2;
    [SerializeField]
    private GameObject[] listMenuOrder;
    [SerializeField]
    private Transform MenuOrder;
    /// <summary>
    /// Order prefab instance made by ShowOrder; the Random* helpers set its sprites, and
    /// CheckSussuce calls SetDone on it.
    /// </summary>
    public GameObject objInitFood;

    /// <summary>
    /// Single audio source shared by every customer sound, so each new clip replaces the one
    /// playing; each play takes its volume from SettingSoundMusic.volumSound.
    /// </summary>
    public AudioSource characterSound;

    public AudioClip sound_move;

    /// <summary>
    /// Update plays sound_hello1 once when the order opens.
    /// </summary>
    public AudioClip sound_hello1;
    public AudioClip sound_hello2;
    public AudioClip sound_hello3;

    public AudioClip sound_eat;

    public AudioClip sound_eatFood;

    public AudioClip sound_drink;

    public AudioClip sound_Happy;

    /// <summary>
    /// Update picks one of the two angry clips at random once the wait passes 25 seconds.
    /// </summary>
    public AudioClip sound_angry1;
    public AudioClip sound_angry2;

    /// <summary>
    /// Play-once guards so the greeting and the angry clip start a single time per customer instead
    /// of restarting every frame.
    /// </summary>
    private bool isSound_hello = false;
    private bool isSound_angry = false;

    /// <summary>
    /// Shared across all customers; Update adds one each time a customer leaves with a finished
    /// order.
    /// </summary>
    public static long curr_custom;

    /// <summary>
    /// Cached GameManage found by the Manage property.
    /// </summary>
    protected GameManage _manage;

    /// <summary>
    /// Last value returned by generateRandomNumber; it is static, so it is shared by every
    /// customer.
    /// </summary>
    private static int lastRandomNumber;

    /// <summary>
    /// Finds the GameManage on the object tagged "GameController" on first use and caches it for
    /// later calls.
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

    /// <summary>
    /// Runs each time the customer is enabled, so a re-enabled customer starts its wait from zero.
    /// </summary>
    void OnEnable()
    {
        _timeLeft = 0;
        // Only these isFinish values switch isHeart on; any other value leaves it as it was.
        switch (GameSetting.isFinish)
        {

            case 10:
            case 13:
            case 15:
            case 3:
                isHeart = true;
                break;
        }
    }

    /// <summary>
    /// Shared flag set to true by Update when any customer leaves without being served.
    /// </summary>
    public static bool hungry = false;
    // Use this for initialization
    void Start()
    {
        // The animator must be fetched here before the first Update, which sets its parameters
        // every frame.
        anim = GetComponent<Animator>();
        // Only these customer kinds play the walking clip when they appear.
        if (indexCustomer == 1 || indexCustomer == 2 || indexCustomer == 4 || indexCustomer == 8 || indexCustomer == 9)
        {
            characterSound.clip = sound_move;
            characterSound.volume = SettingSoundMusic.volumSound;
            characterSound.Play();
        }
    }

    /// <summary>
    /// Burger tier (id is GameSetting.FoodID1) decides which burgers may appear in slot `index`.
    /// The slot id is the rolled number and the sprite file number is one higher; for example, tier
    /// 2 rolling 3 loads "burger4" and stores id 3. Tier 0 always gives id 1 with "burger2", and
    /// tier values not listed leave both the slot and the sprite unchanged.
    /// </summary>
    void RandomBurger(int id, GameObject obj, int index)
    {
        switch (id)
        {
            case 0:
                idFood[index] = 1;
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger2");
                break;
            case 1:
                // Random.Range with ints excludes the upper bound, so tier 1 yields ids 1 or 2,
                // tier 2 yields 1 to 3 and tier 3 yields 1 to 5.
                int r1 = Random.Range(1, 3);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + (r1 + 1));
                idFood[index] = r1;
                break;
            case 2:
                int r2 = Random.Range(1, 4);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + (r2 + 1));
                idFood[index] = r2;
                break;
            case 3:
                int r3 = Random.Range(1, 6);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + (r3 + 1));
                idFood[index] = r3;
                break;
        }
    }

    /// <summary>
    /// Hotdog tier (GameSetting.FoodID2) for the first restaurant; here the id and the sprite
    /// number are the same ("hd6" is id 6). Tier 1 always gives 6 and tier 2 gives 6 or 7; any
    /// other tier leaves the slot untouched.
    /// </summary>
    void RandomHotdog(int id, GameObject obj, int index)
    {
        switch (id)
        {
            case 1:
                idFood[index] = 6;
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.HotdogUp + "/hd6");
                break;
            case 2:
                int r2 = Random.Range(6, 8);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.HotdogUp + "/hd" + r2);
                idFood[index] = r2;
                break;
        }
    }

    /// <summary>
    /// Burrito variant for the second restaurant. The id is the roll itself and the sprite is
    /// "burrito_" plus the roll from the BurritoUp folder; tiers 1 to 4 allow up to 2, 3, 4 or 6
    /// variants.
    /// </summary>
    void RandomBurrito(int id, GameObject obj, int index)
    {
        switch (id)
        {
            case 1:
                int r1 = Random.Range(1, 3);
                // The tutorial forces variant 2 so the guided order is predictable.
                if (TutorialRes2.isTutorial)
                {
                    r1 = 2;
                }
                // For tier 1, the sprite is set only from level 31 on; below that, only the slot
                // id is written.
                if (GameSetting.Num_Levels >= 31)
                {
                    obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_" + r1);
                }

                idFood[index] = r1;
                break;
            case 2:
                int r2 = Random.Range(1, 4);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_" + r2);

                idFood[index] = r2;
                break;
            case 3:
                int r3 = Random.Range(1, 5);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_" + r3);

                idFood[index] = r3;
                break;
            case 4:
                int r4 = Random.Range(1, 7);
                // Before olivesAllowedLevel, tier 4 rolls again over 1..5 so variant 6 cannot
                // appear.
                if (GameSetting.Num_Levels < GameConstan.olivesAllowedLevel)
                {
                    r4 = Random.Range(1, 6);
                }
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_" + r4);
                idFood[index] = r4;
                break;
        }
    }

    /// <summary>
    /// Taco variant for the second restaurant. The sprite uses the roll r ("taco_" + r), but the
    /// slot stores r + 6, so taco ids run from 7 upward and never clash with burrito ids 1 to 6.
    /// </summary>
    void RandomTaco(int id, GameObject obj, int index)
    {
        switch (id)
        {
            case 1:
                int r1 = Random.Range(1, 3);
                if (TutorialRes2.isTutorial)
                {
                    r1 = 1;
                }
                // Before olivesAllowedLevel, tier 1 steps down when the id would be 9 or 11; its
                // rolls 1 and 2 give ids 7 and 8.
                if (GameSetting.Num_Levels < GameConstan.olivesAllowedLevel)
                {
                    if (r1 + 6 == 9 || r1 + 6 == 11) r1 -= 1;
                }
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_" + r1);

                idFood[index] = r1 + 6;
                break;
            case 2:
                int r2 = Random.Range(1, 4);
                if (GameSetting.Num_Levels < GameConstan.olivesAllowedLevel)
                {
                    // Steps r down until the id is not 9, 10 or 11, so ids above 8 are kept out
                    // until the olives level; for example, a roll of 3 (id 9) becomes 2 (id 8).
                    while (r2 + 6 == 9 || r2 + 6 == 11 || r2 + 6 == 10)
                    {
                        r2 -= 1;
                    }
                }

                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_" + r2);

                idFood[index] = r2 + 6;
                break;
            case 3:
                int r3 = Random.Range(1, 5);
                if (GameSetting.Num_Levels < GameConstan.olivesAllowedLevel)
                {
                    while (r3 + 6 == 9 || r3 + 6 == 11 || r3 + 6 == 10)
                    {
                        r3 -= 1;
                    }
                }


                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_" + r3);

                idFood[index] = r3 + 6;
                break;
            case 4:
                // Worked example for tier 4 below the olives level: r4 = 5 (id 11) steps to 4 (id
                // 10), then 3 (id 9), then 2 (id 8), so the slot gets 8 and the sprite is
                // "taco_2".
                int r4 = Random.Range(1, 6);
                if (GameSetting.Num_Levels < GameConstan.olivesAllowedLevel)
                {
                    while (r4 + 6 == 9 || r4 + 6 == 11 || r4 + 6 == 10)
                    {
                        r4 -= 1;
                    }
                }


                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_" + r4);

                idFood[index] = r4 + 6;
                break;
        }
    }

    //Begin Restaurant 3
    void RandomNoodleSoup(int id, GameObject obj, int index)
    {
        // Third-restaurant counterpart of RandomBurrito: same rolls, tutorial override and id
        // rule, but sprites come from "Restaurant3" with the BurritoUp2 upgrade level, and variant
        // 6 waits for redPeppersAllowedLevel.
        switch (id)
        {
            case 1:
                int r1 = Random.Range(1, 3);
                if (TutorialRes3.isTutorial)
                {
                    r1 = 2;
                }
                // The sprite for tier 1 is set only from level 71 on; ShowOrder calls this helper
                // only in its level 71 branch.
                if (GameSetting.Num_Levels >= 71)
                {
                    obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_" + r1);
                }

                idFood[index] = r1;
                break;
            case 2:
                int r2 = Random.Range(1, 4);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_" + r2);

                idFood[index] = r2;
                break;
            case 3:
                int r3 = Random.Range(1, 5);
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_" + r3);

                idFood[index] = r3;
                break;
            case 4:
                int r4 = Random.Range(1, 7);
                // Below redPeppersAllowedLevel, tier 4 rolls over 1..5 so variant 6 is kept out.
                if (GameSetting.Num_Levels < GameConstan.redPeppersAllowedLevel)
                {
                    r4 = Random.Range(1, 6);
                }
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_" + r4);
                idFood[index] = r4;
                break;
        }
    }

    /// <summary>
    /// Third-restaurant counterpart of RandomTaco: the slot id is the roll plus 6 and the sprite is
    /// "taco_" plus the roll from "Restaurant3" with TacoUp2, and ids 9 to 11 are stepped down
    /// until redPeppersAllowedLevel.
    /// </summary>
    void RandomDryNoodles(int id, GameObject obj, int index)
    {
        switch (id)
        {
            case 1:
                int r1 = Random.Range(1, 3);
                if (TutorialRes3.isTutorial)
                {
                    r1 = 1;
                }
                // Tier 1 rolls only 1 or 2 (ids 7 or 8), so the step-down check leaves its value
                // unchanged.
                if (GameSetting.Num_Levels < GameConstan.redPeppersAllowedLevel)
                {
                    if (r1 + 6 == 9 || r1 + 6 == 11) r1 -= 1;
                }
                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_" + r1);

                idFood[index] = r1 + 6;
                break;
            case 2:
                int r2 = Random.Range(1, 4);
                if (GameSetting.Num_Levels < GameConstan.redPeppersAllowedLevel)
                {
                    while (r2 + 6 == 9 || r2 + 6 == 11 || r2 + 6 == 10)
                    {
                        r2 -= 1;
                    }
                }

                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_" + r2);

                idFood[index] = r2 + 6;
                break;
            case 3:
                int r3 = Random.Range(1, 5);
                if (GameSetting.Num_Levels < GameConstan.redPeppersAllowedLevel)
                {
                    while (r3 + 6 == 9 || r3 + 6 == 11 || r3 + 6 == 10)
                    {
                        r3 -= 1;
                    }
                }


                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_" + r3);

                idFood[index] = r3 + 6;
                break;
            case 4:
                // Example below the red peppers level: a roll of 4 gives id 10, which steps to 3
                // (id 9) and then to 2 (id 8); the slot stores 8 and the sprite is "taco_2".
                int r4 = Random.Range(1, 6);
                if (GameSetting.Num_Levels < GameConstan.redPeppersAllowedLevel)
                {
                    while (r4 + 6 == 9 || r4 + 6 == 11 || r4 + 6 == 10)
                    {
                        r4 -= 1;
                    }
                }


                obj.GetComponent<MenuOrder>().listFood[index].sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_" + r4);

                idFood[index] = r4 + 6;
                break;
        }
    }
    //End Restaurant 3

    public static int generateRandomNumber(int min, int max)
    {
        // Returns a value in [min, max) that differs from the previous call's result; on a repeat
        // it calls itself again until a new value comes up. Because lastRandomNumber is static,
        // two customers in a row never get the same Food_ID from this method.
        int randomNumber = Random.Range(min, max);
        if (randomNumber == lastRandomNumber)
        {
            return generateRandomNumber(min, max);
        }
        else
        {
            lastRandomNumber = randomNumber;
            return randomNumber;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The shared audio source pauses while the game is paused or over and resumes otherwise,
        // checked every frame.
        if (GameSetting._gameState == GameSetting.GameState.isPause || GameSetting._gameState == GameSetting.GameState.isGameover)
        {
            characterSound.Pause();
        }
        else
        {
            characterSound.UnPause();
        }
        // Walks toward the seat until within 0.05 units; once leaving, hideOrderBanner keeps the
        // customer out of this approach.
        if ((Vector3.Distance(transform.position, _target.position) > 0.05f) && !hideOrderBanner)
        {
            anim.SetBool("Move", true);
            // MoveTowards advances at most 0.7 units per second and never overshoots the target.
            transform.position = Vector3.MoveTowards(transform.position, _target.position, 0.7f * Time.deltaTime);
        }
        else
        {
            // Arrival: places the order only once, since isOrder stays true afterwards, including
            // while the customer is leaving.
            if (!isOrder)
            {
                // Marks the seat as occupied so other code using ListOrder sees it taken.
                _target.GetComponent<ListOrder>().checkCus = true;
                anim.SetBool("Move", false);
                // Random.Range excludes the upper bound, so NUM_FOOD + 1 makes layouts 1..NUM_FOOD
                // possible.
                Food_ID = generateRandomNumber(1, GameSetting.NUM_FOOD + 1);
                // Tutorial overrides replace the random layout: layout 1 for the first tutorial
                // customer, layout 2 and step 7 for the second, and fixed layouts for tutorial
                // levels 31, 32, 71 and 85. Only the first matching branch runs; the last branch
                // ends day one of the tutorial at step 9 and keeps the random layout.
                if (TutorialController.isTutorial && GameManage.instance.CountCus == 1)
                {
                    Food_ID = 1;
                }
                else if (TutorialController.isTutorial && GameManage.instance.CountCus == 2)
                {
                    Food_ID = 2;
                    TutorialController.instance.SetStep(7);
                }
                else if (TutorialRes2.isTutorial && GameSetting.Num_Levels == 31)
                {
                    Food_ID = 1; //burrito
                }
                else if (TutorialRes2.isTutorial && GameSetting.Num_Levels == 32)
                {
                    Food_ID = 6;
                }
                else if (TutorialRes3.isTutorial && GameSetting.Num_Levels == 71)
                {
                    Food_ID = 1;
                }
                else if (TutorialRes3.isTutorial && GameSetting.Num_Levels == 85)
                {
                    Food_ID = 18;
                }
                else if (TutorialController.isTutorial && TutorialController.CurrentStep == 9)
                {
                    TutorialController.instance.FinishTutorialDay1();
                }
                // ShowOrder must run before the banner appears so the slots and prefab are ready
                // when the order becomes visible.
                ShowOrder();
                anim.SetBool("State1", true);
                isOrder = true;
                _OrderBanner.SetActive(true);
                // The banner countdown gets the same TIME_CUS limit that ends the wait below.
                _OrderBanner.GetComponent<CountTimeOrder>()._TimeWait = GameSetting.TIME_CUS;
            }

        }
        if (isOrder)
        {
            // Greeting plays once per customer on the first frame the order is open.
            if (!isSound_hello)
            {
                characterSound.clip = sound_hello1;
                characterSound.volume = SettingSoundMusic.volumSound;
                characterSound.Play();
                characterSound.loop = false;
                isSound_hello = true;
            }
            if (!hideOrderBanner)
            {
                // The wait clock is frozen in both the first and the third tutorial, so tutorial
                // customers never grow impatient or time out.
                if (!TutorialController.isTutorial && !TutorialRes3.isTutorial)
                {
                    _timeLeft += Time.deltaTime;
                }
                // Mood changes fire only on frames whose _timeLeft falls inside the one-second
                // windows 10–11 s and 14–15 s; the flags are set again on each such frame, which
                // does no harm.
                if (_timeLeft > 10 && _timeLeft < 11)
                {
                    anim.SetBool("State1", false);
                    anim.SetBool("State2", true);
                }
                else if (_timeLeft > 14 && _timeLeft < 15)
                {
                    anim.SetBool("State2", false);
                    anim.SetBool("State3", true);
                }
                else if (_timeLeft >= 25 && !isOrderDone)
                {
                    // After 25 s, with the order still open, the angry clip and State4 are started
                    // once each, guarded by isSound_angry and setAim.
                    anim.SetBool("State3", false);
                    if (!isSound_angry)
                    {
                        int randomSound = UnityEngine.Random.Range(1, 3);
                        if (randomSound == 1)
                        {
                            characterSound.clip = sound_angry1;
                        }
                        else
                        {
                            characterSound.clip = sound_angry2;
                        }
                        isSound_angry = true;
                        characterSound.loop = false;
                        characterSound.volume = SettingSoundMusic.volumSound;
                        characterSound.Play();
                    }
                    if (!setAim)
                    {
                        anim.SetBool("State4", true);
                        setAim = true;
                    }
                }
                // The order closes either on timeout (TIME_CUS seconds) or once CheckDone has
                // marked it done.
                if (_timeLeft >= GameSetting.TIME_CUS || isOrderDone)
                {
                    if (!isOrderDone)
                    {
                        // A timed-out customer in the tutorial or after game over returns here
                        // with nothing cleaned up. The order stays open, and the rest of this
                        // Update (the walk-off, the R key and the lose-panel check) is skipped for
                        // that frame.
                        if (TutorialController.isTutorial)
                        {
                            return;
                        }
                        if (GameSetting._gameState == GameSetting.GameState.isGameover)
                        {
                            return;
                        }
                        // Leaving unserved sets the shared hungry flag before the isFinish check.
                        hungry = true;
                        // For isFinish 5, 8 and 14, a single unserved customer shows the lose
                        // panel; the lose-panel check at the end of this same Update then destroys
                        // the customer at once.
                        if (GameSetting.isFinish == 5 || GameSetting.isFinish == 8 || GameSetting.isFinish == 14)
                        {
                            GameLost.errorPlay = true;
                            Manage._gameLose.SetActive(true);
                        }
                    }
                    // Clears the three order slots so a leaving customer matches no served item.
                    for (int i = 0; i < 3; i++)
                    {
                        idFood[i] = 0;
                    }
                    _timeLeft = 0;
                    anim.SetBool("State4", false);
                    anim.SetBool("Move", true);
                    _OrderBanner.SetActive(false);
                    hideOrderBanner = true;
                    // Gives the customer six seconds to walk off screen before the object is
                    // destroyed.
                    Invoke("DestroyCus", 6f);
                    // A served customer shows coins at the seat with the bonus CheckDone worked
                    // out; an unserved one only frees the seat.
                    if (isOrderDone)
                    {
                        _target.GetComponent<ListOrder>().Coins.SetActive(true);
                        curr_custom++;
                        _target.GetComponent<ListOrder>().Coins.GetComponent<CoinsEffect>().bonus = bonus;
                        if (TutorialController.isTutorial && TutorialController.CurrentStep == 5)
                        {
                            TutorialController.instance.handB5.SetActive(true);
                        }
                    }
                    else
                    {
                        _target.GetComponent<ListOrder>().checkCus = false;
                    }

                    // Every departure counts toward num_customer, whether served or not.
                    GameManage.num_customer++;
                    // Moves the customer to the first child slot; for UI elements this draws it
                    // behind its siblings as it leaves.
                    transform.SetSiblingIndex(0);
                }
            }
            // Walk-off: the customer moves right in its own space at 0.7 units per second until
            // DestroyCus runs.
            if (hideOrderBanner)
            {
                anim.SetBool("Move", true);
                transform.Translate(Vector3.right * 0.7f * Time.deltaTime);
            }
        }
        // Pressing R sets ResetTime on the banner timer.
        if (Input.GetKeyDown(KeyCode.R))
        {
            _OrderBanner.GetComponent<CountTimeOrder>().ResetTime = true;
        }
        // When the lose panel is active, every customer destroys itself right away on its next
        // Update.
        if (GameManage.instance._gameLose.activeInHierarchy)
        {
            DestroyCus();
        }
    }

    /// <summary>
    /// Called through Invoke by name, six seconds after the customer starts leaving.
    /// </summary>
    void DestroyCus()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Sends the customer away with no reward. It hides the banner, frees the seat, counts the
    /// departure and schedules destruction. The walk-off movement in Update happens only if the
    /// order was already placed, since that code runs under isOrder.
    /// </summary>
    public void RemoveCharacter()
    {
        _timeLeft = 0;
        anim.SetBool("Move", true);
        _OrderBanner.SetActive(false);
        hideOrderBanner = true;
        Invoke("DestroyCus", 6f);
        GameManage.num_customer++;
        _target.GetComponent<ListOrder>().checkCus = false;
    }

    /// <summary>
    /// Called for each item served to this customer; the coroutine adds a 0.5 s delay before the
    /// reaction.
    /// </summary>
    public void OrderSussuce(int idFood)
    {
        StartCoroutine(CheckSussuce(idFood));

    }

    /// <summary>
    /// The parameter shadows the idFood array field, so inside this coroutine idFood is the single
    /// served item id.
    /// </summary>
    IEnumerator CheckSussuce(int idFood)
    {
        yield return new WaitForSeconds(0.5f);
        // Marks the served item as done on the order prefab that ShowOrder spawned.
        objInitFood.GetComponent<MenuOrder>().SetDone(idFood);
        _OrderBanner.GetComponent<CountTimeOrder>().ResetTime = true;
        // Setting _timeLeft to zero and clearing all mood flags restarts the wait after each item,
        // so a served customer calms down before reaching 25 s.
        _timeLeft = 0;
        anim.SetBool("State1", false);
        anim.SetBool("State2", false);
        anim.SetBool("State3", false);
        anim.SetBool("State4", false);
        anim.SetTrigger("isState5");

        // Plays the drink clip for the fixed drink-slot id, 12 from level 31 on and 8 below,
        // matching the ids ShowOrder writes; any other id plays the eating clip.
        if (GameSetting.Num_Levels >= 31)
        {
            if (idFood == 12)
            {
                characterSound.clip = sound_drink;
            }
            else
            {
                characterSound.clip = sound_eatFood;
            }
        }
        else
        {
            if (idFood == 8)
            {
                characterSound.clip = sound_drink;
            }
            else
            {
                characterSound.clip = sound_eatFood;
            }
        }

        characterSound.loop = false;
        characterSound.volume = SettingSoundMusic.volumSound;
        characterSound.Play();

    }

    /// <summary>
    /// Same reaction as CheckSussuce but immediate, with no SetDone on the order and always the
    /// eating clip.
    /// </summary>
    public void cupcakeEat()
    {
        _OrderBanner.GetComponent<CountTimeOrder>().ResetTime = true;
        _timeLeft = 0;
        anim.SetBool("State1", false);
        anim.SetBool("State2", false);
        anim.SetBool("State3", false);
        anim.SetBool("State4", false);
        anim.SetTrigger("isState5");
        characterSound.clip = sound_eatFood;
        characterSound.loop = false;
        characterSound.volume = SettingSoundMusic.volumSound;
        characterSound.Play();
    }

    /// <summary>
    /// Takes a snapshot of the wait now; CheckDone, 0.7 s later, closes the order and works out the
    /// bonus from this snapshot.
    /// </summary>
    public void OrderDone()
    {
        timeCout = _timeLeft;
        Invoke("CheckDone", 0.7f);
    }

    /// <summary>
    /// Once isOrderDone is set, the next Update goes down the served branch and pays out the bonus
    /// chosen here.
    /// </summary>
    void CheckDone()
    {
        isOrderDone = true;
        // Spawns the Expressions prefab under the customer's parent, at the customer's x and a
        // fixed local height of 230, at normal scale.
        GameObject _objectInit = Instantiate(Resources.Load("Prefab/Expressions"), Vector3.zero, Quaternion.identity) as GameObject;
        _objectInit.transform.SetParent(transform.parent);
        _objectInit.transform.localPosition = new Vector3(transform.localPosition.x, 230, 0);
        _objectInit.transform.localScale = Vector3.one;
        _objectInit.SetActive(true);
        // Bonus bands for the wait: under 10 s gives 3, under 25 s gives 1, and 25 s or more
        // leaves bonus as it was. For example, a snapshot of 12.4 s gives 1.
        if (timeCout < 10)
        {
            bonus = 3;
        }
        else if (timeCout < 25)
        {
            bonus = 1;
        }
    }

    /// <summary>
    /// Builds the order for Food_ID. The level tier picks the prefab folder and helpers: from level
    /// 71 on, "Order3" with the noodle helpers and fixed ids 12 and 13; from 31 on, "Order2" with
    /// burrito and taco and fixed ids 12 and 13; below 31, "Order" with burger and hotdog and fixed
    /// ids 8 and 9. Each case spawns the prefab under MenuOrder and fills only the slots its layout
    /// uses.
    /// </summary>
    void ShowOrder()
    {
        // Tiers are tested from the highest level down, so level 71 and above never reaches the
        // level 31 branch.
        if (GameSetting.Num_Levels >= 71)
        {
            switch (Food_ID)
            {
                case 1:
                    // Pattern used in every case: load and spawn the layout prefab, parent it
                    // under MenuOrder, place it at (-4, 0, 0) and reset its scale, then fill the
                    // slots.
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food1"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    // Random helpers write both a slot id and the matching sprite on the prefab,
                    // so they must run after the prefab exists; fixed ids need no sprite and may
                    // be set before it.
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 0);
                    break;
                case 2:
                    idFood[0] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food2"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 3:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food3"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 0);
                    idFood[1] = 12;
                    break;
                case 4:
                    idFood[0] = 12;
                    idFood[1] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food4"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 5:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food5"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 0);
                    // The two soups are rolled separately, so slots 0 and 1 may hold different
                    // variants.
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 6:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food6"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    idFood[0] = 13;
                    break;
                case 7:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food7"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    idFood[0] = 12;
                    idFood[1] = 13;
                    break;
                case 8:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food8"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    idFood[0] = 13;
                    idFood[1] = 13;
                    break;
                case 9:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food9"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    idFood[0] = 13;
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 10:
                    idFood[2] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food10"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 0);
                    idFood[1] = 13;
                    break;
                case 11:
                    idFood[0] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food11"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    // Unlike the other layouts, this one puts the dry noodles in slot 2 and the
                    // soup in slot 1, with fixed id 12 in slot 0.
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 2);
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 12:
                    idFood[1] = 13;
                    idFood[2] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food12"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 13:
                    idFood[0] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food13"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 1);
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 2);
                    break;
                case 14:
                    idFood[1] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food14"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 15:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food15"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 1);
                    RandomNoodleSoup(GameSetting.FoodID1, objInitFood, 0);
                    break;
                case 16:
                    idFood[0] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food16"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 17:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food17"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 0);
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 18:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order3/Food18"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomDryNoodles(GameSetting.FoodID2, objInitFood, 0);
                    break;
            }
        }
        else if (GameSetting.Num_Levels >= 31)
        {
            // Second-restaurant layouts: the same 18 layout numbers as the top tier, using
            // RandomBurrito for FoodID1 items and RandomTaco for FoodID2 items.
            switch (Food_ID)
            {
                case 1:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food1"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 0);
                    break;
                case 2:
                    idFood[0] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food2"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 3:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food3"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 0);
                    idFood[1] = 12;
                    break;
                case 4:
                    idFood[0] = 12;
                    idFood[1] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food4"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 5:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food5"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 0);
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 6:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food6"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomTaco(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 7:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food7"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    idFood[0] = 12;
                    RandomTaco(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 8:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food8"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomTaco(GameSetting.FoodID2, objInitFood, 0);
                    RandomTaco(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 9:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food9"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomTaco(GameSetting.FoodID2, objInitFood, 0);
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 10:
                    idFood[2] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food10"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 0);
                    RandomTaco(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 11:
                    idFood[0] = 12;
                    // Fixed ids may sit in any slot; this layout uses 12 in slot 0, 13 in slot 2
                    // and a rolled burrito in slot 1.
                    idFood[2] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food11"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 12:
                    idFood[1] = 13;
                    idFood[2] = 12;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food12"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomTaco(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 13:
                    idFood[2] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food13"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 1);
                    RandomTaco(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 14:
                    idFood[1] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food14"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomTaco(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 15:
                    idFood[1] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food15"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurrito(GameSetting.FoodID1, objInitFood, 0);
                    break;
                case 16:
                    idFood[0] = 12;
                    idFood[1] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food16"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 17:
                    idFood[0] = 13;
                    idFood[1] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food17"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 18:
                    idFood[0] = 13;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order2/Food18"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(-4, 0, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
            }
        }
        else
        {
            // First-restaurant layouts, placed at (0, -14, 0) instead of (-4, 0, 0), with burger
            // and hotdog helpers and fixed ids 8 and 9.
            switch (Food_ID)
            {
                case 1:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food1"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurger(GameSetting.FoodID1, objInitFood, 0);
                    break;
                case 2:
                    // Fixed id 8 is the one CheckSussuce treats as the drink below level 31.
                    idFood[0] = 8;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food2"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 3:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food3"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurger(GameSetting.FoodID1, objInitFood, 0);
                    idFood[1] = 8;
                    break;
                case 4:
                    idFood[0] = 8;
                    idFood[1] = 8;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food4"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 5:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food5"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurger(GameSetting.FoodID1, objInitFood, 0);
                    RandomBurger(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 6:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food6"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 7:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food7"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    idFood[0] = 8;
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 8:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food8"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 0);
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 9:
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food9"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 0);
                    RandomBurger(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 10:
                    idFood[2] = 8;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food10"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurger(GameSetting.FoodID1, objInitFood, 0);
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 1);
                    break;
                case 11:
                    idFood[0] = 8;
                    // Layout 11 pairs fixed 8 in slot 0 and 9 in slot 2 around a rolled burger in
                    // slot 1.
                    idFood[2] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food11"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurger(GameSetting.FoodID1, objInitFood, 1);
                    break;
                case 12:
                    idFood[1] = 9;
                    idFood[2] = 8;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food12"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 13:
                    idFood[2] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food13"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurger(GameSetting.FoodID1, objInitFood, 1);
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 14:
                    idFood[1] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food14"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomHotdog(GameSetting.FoodID2, objInitFood, 0);
                    break;
                case 15:
                    idFood[1] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food15"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    RandomBurger(GameSetting.FoodID1, objInitFood, 0);
                    break;
                case 16:
                    idFood[0] = 8;
                    idFood[1] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food16"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 17:
                    idFood[0] = 9;
                    idFood[1] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food17"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                case 18:
                    idFood[0] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food18"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
                // Layout 19 reuses the Food18 prefab and the same single fixed id 9 as layout 18.
                case 19:
                    idFood[0] = 9;
                    objInitFood = (GameObject)Instantiate(Resources.Load("Order/Food18"));
                    objInitFood.transform.SetParent(MenuOrder);
                    objInitFood.transform.localPosition = new Vector3(0, -14, 0);
                    objInitFood.transform.localScale = Vector3.one;
                    break;
            }
        }


    }




}
