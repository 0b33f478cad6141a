/*
 * Drives a cooking timer. While the game state is playing, it advances a seconds counter and a
 * radial fill, and when the counter reaches _timeNum it applies a result chosen by _foodOption.
 * Burrito and Meat move through stages kept as flags on the parent DragButton1, each stage
 * restarting the same timer, and a further completion burns the food. Coke turns the cup into a
 * servable drink, and MachineNacho fills free fried slots on GameManage. OnEnable resets the timer
 * and the clock sprites, so reactivating the object starts a fresh cycle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class TimeCooking1 : MonoBehaviour
{
    [SerializeField] Image _sodaEffect;
    /// <summary>
    /// Set once the current cycle has produced its result, so that result is not applied again on
    /// later frames. It is cleared in OnEnable.
    /// </summary>
    public bool isDone;
    float _timeCook;
    /// <summary>
    /// Length in seconds of the current stage. The fill rate is derived from it, and Burrito and
    /// Meat overwrite it whenever a stage ends.
    /// </summary>
    public float _timeNum;
    public enum FoodOption
    {
        Burrito,
        Meat,
        Coke,
        Machine,
        MachineNacho
    }
    public Image imgClock,imgClockEmpty,imgClockFull;
    public Image img;
    [SerializeField] GameObject fastCook;
    public AudioSource audio;
    public AudioClip sound_done, sound_cooking;
    bool isSound_done;
    /// <summary>
    /// Suffix of the SetState_Round_Pan key that is checked before a burrito burns; for example, 2
    /// reads "Meat2".
    /// </summary>
    [SerializeField] int idClock;
    public FoodOption _foodOption;
    protected DragButton1 _clickButton;
    /// <summary>
    /// Looked up in the parent chain on first use and cached; later reads return the cached button.
    /// </summary>
    protected DragButton1 ClickButton
    {
        get
        {
            if (_clickButton == null)
            {
                _clickButton = transform.GetComponentInParent<DragButton1>();
            }
            return _clickButton;
        }
    }
    protected GameManage _manage;
    /// <summary>
    /// Found by the GameController tag on first use and cached for later reads.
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
    void OnEnable()
    {
        this.isDone = false;
        this._timeCook = 0;
        this.imgClockFull.fillAmount = 0;
        // Fast cooking shows the clock3 sprite set, otherwise clock1 is used. The fill has already
        // been cleared, so the new cycle starts empty.
        if (GameConstan.fastCooking == true)
        {
            imgClock.sprite = Resources.Load<Sprite>("clock3");
            imgClockEmpty.sprite = Resources.Load<Sprite>("clock3-empty");
            imgClockFull.sprite = Resources.Load<Sprite>("clock3-full");
        }
        else
        {
            imgClock.sprite = Resources.Load<Sprite>("clock1");
            imgClockEmpty.sprite = Resources.Load<Sprite>("clock1_empty");
            imgClockFull.sprite = Resources.Load<Sprite>("clock1_full");
        }

        audio.clip = sound_cooking;
        // The cup's cooking sound plays once, while every other parent loops it.
        if (this.transform.parent.name == "Coke")
        {
            audio.loop = false;
        }
        else
        {
            audio.loop = true;
        }        
        audio.volume = SettingSoundMusic.volumSound;
        audio.Play();
    }    
    void Update()
    {
        // This runs every frame, so leaving the playing state halts the sound and returning
        // resumes it where it stopped.
        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
        {
            audio.Pause();
        }
        else
        {
            audio.UnPause();
        }


        if (GameSetting._gameState == GameSetting.GameState.isPlaying)
        {
            this._timeCook += Time.deltaTime;
            float fillBefore = this.imgClockFull.fillAmount;
            // Adds the share of the stage that this frame covers. With _timeNum 5 and a 0.02 s
            // frame, the fill grows by 0.004 and reaches 1 after 250 such frames: the same 5
            // seconds the counter needs.
            this.imgClockFull.fillAmount += 1f/_timeNum*Time.deltaTime;

            // The fill is clamped at 1, so the done sound plays only on the frame it gets there.
            if (fillBefore < 1 && this.imgClockFull.fillAmount == 1)
            {                
                {
                    audio.clip = sound_done;
                    audio.loop = false;
                    audio.volume = SettingSoundMusic.volumSound;
                    audio.Play();
                }
            }
            if (_foodOption == FoodOption.MachineNacho)
            {
                if (this._timeCook >= this._timeNum && this.isDone == false )
                {
                    this._timeCook = 0;
                    this.gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    this.ClickButton.transform.Find("Machine/cookingSmoke").gameObject.SetActive(false);

                    // The upgrade level sets how many of the first fried slots can receive the
                    // batch: 1 checks slot 0, 2 checks slots 0 and 1, and any other value checks 0
                    // to 2. Only slots whose List_Fried entry is 0 are filled, so with level 2 and
                    // slot 0 occupied, only slot 1 is set.
                    if (GameSetting.MachineNachoUp==1)
                    {
                        if (Manage.List_Fried["Fried" + 0] == 0)
                        {
                            Manage.List_Fried["Fried" + 0] = 1;
                            Manage.Fried[0].SetActive(true);
                            Manage.Fried[0].GetComponent<Image>().enabled = true;
                            Manage.Fried[0].GetComponent<DragOderFood1>().idFood = 13;
                        }
                    }
                    else if (GameSetting.MachineNachoUp == 2)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (Manage.List_Fried["Fried" + i] == 0)
                            {
                                Manage.List_Fried["Fried" + i] = 1;
                                Manage.Fried[i].SetActive(true);
                                Manage.Fried[i].GetComponent<Image>().enabled = true;
                                Manage.Fried[i].GetComponent<DragOderFood1>().idFood = 13;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (Manage.List_Fried["Fried" + i] == 0)
                            {
                                Manage.List_Fried["Fried" + i] = 1;
                                Manage.Fried[i].SetActive(true);
                                Manage.Fried[i].GetComponent<Image>().enabled = true;
                                Manage.Fried[i].GetComponent<DragOderFood1>().idFood = 13;
                            }
                        }
                    }
                    
                    // Marks the machine free again once the batch has been placed.
                    Manage.StateMachine["Machine"] = 0;                    
                    this.isDone = true;
                    audio.Pause();
                }
            }
            else if (_foodOption == FoodOption.Coke)
            {
                if (this._timeCook >= this._timeNum && this.isDone == false)
                {
                    // The drink becomes servable as food id 12, restaurant 2's drink, only once it is full.
                    this.transform.GetComponentInParent<DragOderFood1>().idFood = 12;
                    this._timeCook = 0;
                    this.gameObject.SetActive(false);
                    SoundManager.instance.Sound_dinkDone();
                    // The sprite path follows the soda upgrade level; for example, SodaUp 2 loads
                    // "Upgrade/Up2/soda".
                    this.img.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.SodaUp + "/soda");
                    isDone = true;
                }
            }
            else if (this._timeCook >= this._timeNum && this.isDone == false)
            {
                this._timeCook = 0;
                if (GameConstan.fastCooking == true)
                {
                    fastCook.SetActive(false);
                }
                // Each later stage defaults to 7 seconds. The cheese stage below replaces this
                // with GameSetting.TimeBurrito.
                _timeNum = 7;
                if (_foodOption == FoodOption.Burrito)
                {
                    // Burrito stages work as follows. The first completion finishes the burrito,
                    // and the second adds cheese unless this clock's pan state is 1. A completion
                    // after cheese, or after the first stage when that pan state is 1, burns it.
                    // With idClock 0 and BurritoComplete true, "Meat0" at 0 leads to the cheese
                    // stage, while "Meat0" at 1 leads to a burn.
                    if (ClickButton.CheeseComplete || (ClickButton.BurritoComplete && Manage.SetState_Round_Pan["Meat" + idClock] == 1))
                    {
                        // During the tutorial the clock stays active with its timer already reset,
                        // so it returns here every 7 seconds and the burrito never burns.
                        if (TutorialRes2.isTutorial)
                            return;
                        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
                        {
                            this.gameObject.SetActive(false);
                            return;
                        }
                        Destroy(ClickButton.transform.Find("Burrito/cookingSmoke(Clone)").gameObject);
                        GameObject burnSmoke = Instantiate(Resources.Load("burnSmoke")) as GameObject;
                        burnSmoke.transform.SetParent(ClickButton.transform.Find("Burrito"));
                        burnSmoke.transform.localPosition = Vector3.zero;
                        burnSmoke.transform.localScale = Vector3.one;
                        if (ClickButton.CheeseComplete == true)
                        {
                            this.img.sprite = Resources.Load<Sprite>("Restaurant2/burrito_burn2");
                        }
                        else if (ClickButton.BurritoComplete == true)
                        {
                            this.img.sprite = Resources.Load<Sprite>("Restaurant2/burrito_burn");
                        }
                        // A burn sets a static flag shared by DragButton1 as well as this button's
                        // own burn flag. It then clears both stage flags, so the pan no longer
                        // holds a finished burrito.
                        DragButton1.isBurnt = true;
                        ClickButton.burn = true;
                        ClickButton.BurritoComplete = false;
                        ClickButton.CheeseComplete = false;
                        this.gameObject.SetActive(false);
                        this.isDone = true;
                        // For isFinish 6 or 11, a burn ends the round at once through the lose
                        // panel.
                        if (GameSetting.isFinish == 6 || GameSetting.isFinish == 11)
                        {
                            GameLost.errorPlay = true;
                            Manage._gameLose.SetActive(true);
                        }

                    }
                    else if (ClickButton.BurritoComplete == false)
                    {
                        img.sprite = Resources.Load<Sprite>("Restaurant2/burrito_2");
                        // With notFire, the clock is hidden instead of moving to the clock2 stage,
                        // so no countdown runs on the cooked food. Enabling it again runs OnEnable
                        // and starts a new cycle.
                        if (GameConstan.notFire == true)
                        {
                            this.gameObject.SetActive(false);
                        }
                        else
                        {
                            imgClock.sprite = Resources.Load<Sprite>("clock2");
                            imgClockEmpty.sprite = Resources.Load<Sprite>("clock2_empty");
                            imgClockFull.fillAmount = 0;
                            imgClockFull.sprite = Resources.Load<Sprite>("clock2_full");
                            imgClockFull.fillAmount = 0;
                        }
                        ClickButton.BurritoComplete = true;
                        // Moves the tutorial on after the first stage. Step 5 follows the cheese
                        // stage, and step 12 follows the meat.
                        if (TutorialRes2.isTutorial)
                        {
                            TutorialRes2.instance.SetStep(3);
                        }
                    }
                    else
                    {
                        this.img.gameObject.GetComponent<Animator>().enabled = false;
                        img.sprite = Resources.Load<Sprite>("Restaurant2/burrito_6");
                        if (GameConstan.notFire == true)
                        {
                            this.gameObject.SetActive(false);
                        }
                        else
                        {
                            imgClock.sprite = Resources.Load<Sprite>("clock2");
                            imgClockEmpty.sprite = Resources.Load<Sprite>("clock2_empty");
                            imgClockFull.fillAmount = 0;
                            imgClockFull.sprite = Resources.Load<Sprite>("clock2_full");
                            imgClockFull.fillAmount = 0;
                        }
                        ClickButton.CheeseComplete = true;
                        // The cheese stage uses GameSetting.TimeBurrito instead of 7 seconds, and
                        // that length also becomes the time left until this burrito burns.
                        this._timeNum = GameSetting.TimeBurrito;
                        if (TutorialRes2.isTutorial)
                        {
                            TutorialRes2.instance.SetStep(5);
                        }
                    }
                }
                else if (_foodOption == FoodOption.Meat)
                {
                    // Meat has a single stage. The first completion cooks it, and the next
                    // completion, 7 seconds later unless notFire hid the clock, burns it. In the
                    // tutorial, the clock is only hidden and no burn happens.
                    if (ClickButton.MeatCompletel)
                    {
                        if(TutorialRes2.isTutorial)
                        {
                            this.gameObject.SetActive(false);
                            return;
                        }
                        if (GameSetting._gameState != GameSetting.GameState.isPlaying)
                        {
                            this.gameObject.SetActive(false);
                            return;
                        }
                        img.sprite = Resources.Load<Sprite>("Restaurant2/meat_3");
                        Destroy(ClickButton.transform.Find("Meat/cookingSmoke(Clone)").gameObject);
                        GameObject burnSmoke = Instantiate(Resources.Load("burnSmoke")) as GameObject;
                        burnSmoke.transform.SetParent(ClickButton.transform.Find("Meat"));
                        burnSmoke.transform.localPosition = Vector3.zero;
                        burnSmoke.transform.localScale = Vector3.one;
                        DragButton1.isBurnt = true;
                        ClickButton.burn = true;
                        ClickButton.MeatCompletel = false;
                        this.gameObject.SetActive(false);
                        this.isDone = true;
                        if (GameSetting.isFinish == 6 || GameSetting.isFinish == 11)
                        {
                            GameLost.errorPlay = true;
                            Manage._gameLose.SetActive(true);
                        }
                    }
                    else
                    {
                        img.sprite = Resources.Load<Sprite>("Restaurant2/meat_2");
                        if (GameConstan.notFire == true)
                        {
                            this.gameObject.SetActive(false);
                        }
                        else
                        {
                            imgClock.sprite = Resources.Load<Sprite>("clock2");
                            imgClockEmpty.sprite = Resources.Load<Sprite>("clock2_empty");
                            imgClockFull.fillAmount = 0;
                            imgClockFull.sprite = Resources.Load<Sprite>("clock2_full");
                        }
                        // This flag is cleared again by tutorial step 13 and by the burn branch
                        // above.
                        ClickButton.MeatCompletel = true;
                        if(TutorialRes2.isTutorial)
                        {
                            TutorialRes2.instance.SetStep(12);
                        }
                    }                    
                }
            }
        }
    }    
}
