/*
 * Runs one cooking timer on a food station. A clock ring fills over _timeNum seconds of play time
 * with cooking and done sounds. When the time is up, it advances the station's state on the parent
 * DragButton2 or on the shared GameManage. Burrito and Meat reuse the same timer for several
 * stages, swapping the clock sprites: a cooked stage, a cheese stage for Burrito only, then burnt.
 * Coke and MachineNacho finish in a single pass. Time only advances while GameSetting._gameState
 * is isPlaying, and TutorialRes3.isTutorial holds back burning.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCooking2 : MonoBehaviour
{
#region enum Food

	/// <summary>
	/// Machine has no branch of its own in Update. It falls into the Burrito/Meat branch, where
	/// only the timer reset and the new _timeNum apply.
	/// </summary>
	public enum FoodOption
	{
		Burrito, Meat, Coke, Machine, MachineNacho
	}

#endregion

#region Unity serializable properties
	[SerializeField]
	private Image _sodaEffect;
#endregion

	/// <summary>
	/// Set once a final outcome is reached: burnt, Coke ready, or a nacho batch served. The
	/// intermediate Burrito and Meat stages leave it false, so the same timer keeps running for the
	/// next stage.
	/// </summary>
	public bool isDone;
	/// <summary>
	/// Seconds of play time spent in the current stage. It is compared with _timeNum and reset to 0
	/// at each stage change.
	/// </summary>
	private float _timeCook = 0.0f;

	/// <summary>
	/// Length of the current stage in seconds, which also sets the ring's fill rate. Update
	/// overwrites it with 7 or GameSetting.TimeBurrito between stages.
	/// </summary>
	public float _timeNum = 0.0f;
	public Image imgClock;
	public Image imgClockEmpty;
	public Image imgClockFull;
	public Image img;

	[SerializeField]
	private GameObject fastCook;

	public AudioSource audio;
	public AudioClip sound_done;
	public AudioClip sound_cooking;
	private bool isSound_done = false;

#region Properties
	[SerializeField]
	private int idClock;

	public FoodOption _foodOption;

	/// <summary>
	/// Searched for in the parents on first use and then cached. It holds the stage flags this
	/// timer reads and writes.
	/// </summary>
	protected DragButton2 ClickButton
	{
		get{
			if(_clickButton == null)
			{
				_clickButton = transform.GetComponentInParent<DragButton2>();
			}
			return _clickButton;
		}
	}
	/// <summary>
	/// Found by the "GameController" tag on first use and then cached.
	/// </summary>
	protected GameManage Manage {
		get {
			if(_manage == null) {
				_manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
			}
			return _manage;
		}
	}
#endregion
#region Fields
	protected DragButton2 _clickButton;
	protected GameManage _manage;
#endregion

	void OnEnable(){
		// Each enable starts a fresh stage: elapsed time and ring fill go back to zero, and
		// GameConstan.fastCooking picks the clock skin.
		isDone = false;
		_timeCook = 0.0f;
		imgClockFull.fillAmount = 0;
		if (GameConstan.fastCooking)
		{
			imgClock.sprite = Resources.Load<Sprite>("clock3");
			imgClockEmpty.sprite = Resources.Load<Sprite>("clock3-empty");
			imgClockFull.sprite = Resources.Load<Sprite>("clock3-full");
	
		} else {
			imgClock.sprite = Resources.Load<Sprite>("clock1");
			imgClockEmpty.sprite = Resources.Load<Sprite>("clock1_empty");
			imgClockFull.sprite = Resources.Load<Sprite>("clock1_full");
		}
		audio.clip = sound_cooking;
		// The cooking clip loops, except under a parent named "Coke", where it plays once.
		if(transform.parent.name == "Coke") {
			audio.loop = false;
		} else {
			audio.loop = true;
		}
		audio.volume = SettingSoundMusic.volumSound;
		audio.Play();
	}

	void Update () {
		// Paused and resumed every frame, so the sound follows the game state.
		if (GameSetting._gameState != GameSetting.GameState.isPlaying) audio.Pause(); else audio.UnPause();
		if(GameSetting._gameState == GameSetting.GameState.isPlaying) {
			_timeCook += Time.deltaTime;
			float fillBefore = imgClockFull.fillAmount;
			// Adds deltaTime/_timeNum each frame, so the ring fills in _timeNum seconds. For
			// example, with _timeNum 5 at 60 fps it gains about 0.0033 per frame and reaches 1
			// after 5 s.
			imgClockFull.fillAmount += (1 / _timeNum) * Time.deltaTime;
			// fillAmount is clamped at 1, so the done clip plays only on the frame the ring fills.
			if (fillBefore < 1 && imgClockFull.fillAmount == 1) {
				audio.clip = sound_done;
				audio.loop = false;
				audio.volume = SettingSoundMusic.volumSound;
				audio.Play();
			}
			if (_foodOption == FoodOption.MachineNacho) {
				if (_timeCook >= _timeNum) {
					if (isDone == false) {
						_timeCook = 0.0f;
						// Deactivating here does not stop the rest of this Update, so the serving
						// code below still runs this frame.
						gameObject.SetActive(false);
						SoundManager.instance.Sound_dinkDone();
						ClickButton.transform.Find("Machine/cookingSmoke").gameObject.SetActive(false);
						// The upgrade level sets how many Fried slots get filled: 1 fills slot 0,
						// 2 fills slots 0–1, and any other value fills slots 0–2. Only slots whose
						// List_Fried entry is 0 are filled, and each is marked 1 and given idFood
						// 13.
						if(GameSetting.MachineNachoUp2 == 1) {
							if (Manage.List_Fried["Fried" + 0] == 0) {
								Manage.List_Fried["Fried" + 0] = 1;
								Manage.Fried[0].SetActive(true);
								Manage.Fried[0].GetComponent<Image>().enabled = true;
								Manage.Fried[0].GetComponent<DragOderFood2>().idFood = 13;
							}
						} else if(GameSetting.MachineNachoUp2 == 2) {
							for (int i = 0; i < 2; i++) {
								if (Manage.List_Fried["Fried" + i] == 0) {
									Manage.List_Fried["Fried" + i] = 1;
									Manage.Fried[i].SetActive(true);
									Manage.Fried[i].GetComponent<Image>().enabled = true;
									Manage.Fried[i].GetComponent<DragOderFood2>().idFood = 13;
								}
							}
						} else {
							for (int i = 0; i < 3; i++) {
								if (Manage.List_Fried["Fried" + i] == 0) {
									Manage.List_Fried["Fried" + i] = 1;
									Manage.Fried[i].SetActive(true);
									Manage.Fried[i].GetComponent<Image>().enabled = true;
									Manage.Fried[i].GetComponent<DragOderFood2>().idFood = 13;
								}
							}
						}
						// Marks the machine free again with 0 and pauses the looping cooking
						// sound.
						Manage.StateMachine["Machine"] = 0;
						isDone = true;	
						audio.Pause();
					}
				}
			} else if(_foodOption == FoodOption.Coke) {
				if (_timeCook >= _timeNum) {
					if (isDone == false) {
						// The parent order item gets idFood 12 and the finished sprite. Once
						// isDone is set, this timer does nothing more until it is re-enabled.
						transform.GetComponentInParent<DragOderFood2>().idFood = 12;
						_timeCook = 0.0f;
						gameObject.SetActive(false);
						SoundManager.instance.Sound_dinkDone();
						img.sprite = Resources.Load<Sprite>("Restaurant3/Up1/soda-upg1");
						isDone = true;
					}
				}
			} else {
				if (_timeCook >= _timeNum) {
					if (isDone == false) {
						_timeCook = 0.0f;
						if(GameConstan.fastCooking) {
							fastCook.SetActive(false);
						} 
						// Default length for the next stage. The cheese branch below replaces it
						// with GameSetting.TimeBurrito.
						_timeNum = 7f;
						if (_foodOption == FoodOption.Burrito) {
							// The burrito burns when the cheese stage is finished, or when it is
							// cooked and SetState_Round_Pan["Meat"+idClock] is 1. Otherwise the
							// branches below pick the next stage. Example: BurritoComplete true,
							// CheeseComplete false and pan state 0 lead to the cheese stage.
							if (ClickButton.CheeseComplete || (ClickButton.BurritoComplete && Manage.SetState_Round_Pan["Meat" + idClock] == 1)) {		
								// During the tutorial the burn is skipped. Because _timeCook is
								// already reset and isDone is still false, the check repeats after
								// another _timeNum seconds.
								if (TutorialRes3.isTutorial) {
									return;
								}
								if (GameSetting._gameState != GameSetting.GameState.isPlaying) {
									gameObject.SetActive(false);
									return;
								}
								// Replaces the cooking smoke with a burn-smoke clone placed at the
								// local origin of the Burrito child.
								Destroy(ClickButton.transform.Find("Burrito/cookingSmoke(Clone)").gameObject);
								GameObject smokeBurn = Instantiate(Resources.Load("burnSmoke")) as GameObject;
								smokeBurn.transform.SetParent(ClickButton.transform.Find("Burrito"));
								smokeBurn.transform.localPosition = Vector3.zero;
								smokeBurn.transform.localScale = Vector3.one;
								if (ClickButton.CheeseComplete) {
									img.sprite = Resources.Load<Sprite>("Restaurant3/burrito_burn2");
								} else if (ClickButton.BurritoComplete) {
									img.sprite = Resources.Load<Sprite>("Restaurant3/burrito_burn");
								}
								// Sets the static burn flag as well as this button's own flag, and
								// clears the stage flags so the pan no longer counts as cooked.
								DragButton2.isBurnt = (true);
								ClickButton.burn = true;
								ClickButton.BurritoComplete = false;
								ClickButton.CheeseComplete = false;
								gameObject.SetActive(false);
								isDone = true;
								// When GameSetting.isFinish is 6 or 11, any burnt food immediately
								// shows the lose screen with GameLost.errorPlay set.
								if(GameSetting.isFinish == 6 || GameSetting.isFinish == 11) {
									GameLost.errorPlay = true;
									Manage._gameLose.SetActive(true);
								}

							} else if (ClickButton.BurritoComplete == false) {
								img.sprite = Resources.Load<Sprite>("Restaurant3/burrito_2");
								// With GameConstan.notFire, the clock hides after cooking, so this
								// timer stops until it is re-enabled. Otherwise the clock switches
								// to the clock2 skin and restarts from empty as the next
								// countdown.
								if(GameConstan.notFire) {
									gameObject.SetActive(false);
								} else {
									imgClock.sprite = Resources.Load<Sprite>("clock2");
									imgClockEmpty.sprite = Resources.Load<Sprite>("clock2_empty");
									imgClockFull.fillAmount = 0;
									imgClockFull.sprite = Resources.Load<Sprite>("clock2_full");
									imgClockFull.fillAmount = 0;
								}
								ClickButton.BurritoComplete = true;
								if (TutorialRes3.isTutorial) {
									// Tells the tutorial that the burrito is cooked.
									TutorialRes3.instance.SetStep(3);
								}
							} else {
								// Disabling the Animator keeps it from driving the image after the
								// sprite is set to burrito_6.
								img.gameObject.GetComponent<Animator>().enabled = false;
								img.sprite = Resources.Load<Sprite>("Restaurant3/burrito_6");
								if(GameConstan.notFire) {
									gameObject.SetActive(false);
								} else {
									imgClock.sprite = Resources.Load<Sprite>("clock2");
									imgClockEmpty.sprite = Resources.Load<Sprite>("clock2_empty");
									imgClockFull.fillAmount = 0;
									imgClockFull.sprite = Resources.Load<Sprite>("clock2_full");
									imgClockFull.fillAmount = 0;
								}
								ClickButton.CheeseComplete = true;
								// The cheese stage waits GameSetting.TimeBurrito seconds before
								// the burn check runs again.
								_timeNum = GameSetting.TimeBurrito;
								if (TutorialRes3.isTutorial) {
									TutorialRes3.instance.SetStep(5);
								}
							}
						} else if (_foodOption == FoodOption.Meat) {
							if (ClickButton.MeatCompletel) {	
								// In the tutorial, cooked meat never burns; the clock simply
								// hides.
								if (TutorialRes3.isTutorial) {
									gameObject.SetActive(false);
									return;
								}
								if (GameSetting._gameState != GameSetting.GameState.isPlaying) {
									gameObject.SetActive(false);
									return;
								}
								img.sprite = Resources.Load<Sprite>("Restaurant3/meat_3");
								Destroy(ClickButton.transform.Find("Meat/cookingSmoke(Clone)").gameObject);
								GameObject smokeBurn = Instantiate(Resources.Load("burnSmoke")) as GameObject;
								smokeBurn.transform.SetParent(ClickButton.transform.Find("Meat"));
								smokeBurn.transform.localPosition = Vector3.zero;
								smokeBurn.transform.localScale = Vector3.one;
								DragButton2.isBurnt = (true);
								ClickButton.burn = true;
								ClickButton.MeatCompletel = false;
								gameObject.SetActive(false);
								isDone = true;
								if(GameSetting.isFinish == 6 || GameSetting.isFinish == 11) {
									GameLost.errorPlay = true;
									Manage._gameLose.SetActive(true);
								}

							} else {
								// On first completion the sprite becomes meat_2 and MeatCompletel
								// is set. The same timer then restarts as the burn countdown
								// unless notFire hides it.
								img.sprite = Resources.Load<Sprite>("Restaurant3/meat_2");
								if(GameConstan.notFire) {
									gameObject.SetActive(false);
								} else {
									imgClock.sprite = Resources.Load<Sprite>("clock2");
									imgClockEmpty.sprite = Resources.Load<Sprite>("clock2_empty");
									imgClockFull.fillAmount = 0;
									imgClockFull.sprite = Resources.Load<Sprite>("clock2_full");
								}
								ClickButton.MeatCompletel = true;
								if (TutorialRes3.isTutorial) {
									// Step 12 makes TutorialRes3 rewrite the text of the panel
									// already showing.
									TutorialRes3.instance.SetStep(12);
								}
							}
						}
					}
				}
			}
		}
	}
}
