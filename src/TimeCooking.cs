using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A restaurant 1 clock, as TimeCooking1: fills over _timeNum seconds while the game is playing,
/// then cooks a pan's meat or sausage (and later burns it), fills a glass or hands out the fries.
/// </summary>
public class TimeCooking : MonoBehaviour {
	public enum FoodOption {
		Meat,
		Sausage,
		Coke,
		Machine
	}
	public bool isDone;
	float _timeCook;
	// Seconds the clock takes to fill.
	public float _timeNum;
	public Image imgClock, imgClockEmpty, imgClockFull;
	// The pan's food image, or the glass.
	public Image img;
	[SerializeField] GameObject fastCook;
	public AudioSource audio;
	public AudioClip sound_done, sound_cooking;
	public FoodOption _foodOption;
	protected DragButton _clickButton;
	protected DragButton ClickButton {
		get {
			if (_clickButton == null) {
				_clickButton = transform.GetComponentInParent<DragButton> ();
			}
			return _clickButton;
		}
	}
	protected GameManage _manage;
	protected GameManage Manage {
		get {
			if (_manage == null) {
				_manage = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManage> ();
			}
			return _manage;
		}
	}
	void OnEnable () {
		isDone = false;
		_timeCook = 0;
		imgClockFull.fillAmount = 0;
		if (GameConstan.fastCooking == true) {
			imgClock.sprite = Resources.Load<Sprite> ("clock3");
			imgClockEmpty.sprite = Resources.Load<Sprite> ("clock3-empty");
			imgClockFull.sprite = Resources.Load<Sprite> ("clock3-full");
		} else {
			imgClock.sprite = Resources.Load<Sprite> ("clock1");
			imgClockEmpty.sprite = Resources.Load<Sprite> ("clock1_empty");
			imgClockFull.sprite = Resources.Load<Sprite> ("clock1_full");
		}
		audio.clip = sound_cooking;
		// A glass plays the pouring sound once; pans and the fryer loop it.
		audio.loop = _foodOption != FoodOption.Coke;
		audio.volume = SettingSoundMusic.volumSound;
		audio.Play ();
	}
	void Update () {
		if (GameSetting._gameState != GameSetting.GameState.isPlaying) {
			audio.Pause ();
			return;
		}
		audio.UnPause ();
		_timeCook += Time.deltaTime;
		imgClockFull.fillAmount += 1f / _timeNum * Time.deltaTime;
		if (_timeCook < _timeNum || isDone) {
			return;
		}
		_timeCook = 0;
		switch (_foodOption) {
		case FoodOption.Machine:
			gameObject.SetActive (false);
			SoundManager.instance.Sound_dinkDone ();
			ClickButton.transform.Find ("Machine/cookingSmoke").gameObject.SetActive (false);
			// MachineUp sets how many fried slots the fryer fills; slots still holding fries are
			// skipped.
			for (int i = 0; i < GameSetting.MachineUp; i++) {
				if (Manage.List_Fried ["Fried" + i] == 0) {
					Manage.List_Fried ["Fried" + i] = 1;
					Manage.Fried [i].SetActive (true);
					Manage.Fried [i].GetComponent<Image> ().enabled = true;
					Manage.Fried [i].GetComponent<DragOderFood> ().idFood = 9;
				}
			}
			Manage.StateMachine ["Machine"] = 0;
			isDone = true;
			audio.Pause ();
			break;
		case FoodOption.Coke:
			// The glass can be served as drink id 8 once full.
			transform.GetComponentInParent<DragOderFood> ().idFood = 8;
			gameObject.SetActive (false);
			SoundManager.instance.Sound_dinkDone ();
			img.sprite = Resources.Load<Sprite> ("Upgrade/Up" + GameSetting.SodaUp + "/soda");
			isDone = true;
			break;
		default:
			if (GameConstan.fastCooking == true) {
				fastCook.SetActive (false);
			}
			string food = _foodOption == FoodOption.Meat ? "meat" : "sausage";
			// Once cooked, the food burns when the next 7 seconds run out.
			_timeNum = 7;
			if (ClickButton.MeatCompletel) {
				// In the tutorial cooked food never burns.
				if (TutorialController.isTutorial) {
					gameObject.SetActive (false);
					return;
				}
				img.sprite = Resources.Load<Sprite> (food + "_3");
				Destroy (img.transform.Find ("cookingSmoke(Clone)").gameObject);
				GameObject burnSmoke = Instantiate (Resources.Load ("burnSmoke")) as GameObject;
				burnSmoke.transform.SetParent (img.transform);
				burnSmoke.transform.localPosition = Vector3.zero;
				burnSmoke.transform.localScale = Vector3.one;
				DragButton.isBurnt = true;
				ClickButton.burn = true;
				ClickButton.MeatCompletel = false;
				gameObject.SetActive (false);
				isDone = true;
				// On these goals one burnt item loses the level.
				if (GameSetting.isFinish == 6 || GameSetting.isFinish == 11) {
					GameLost.errorPlay = true;
					Manage._gameLose.SetActive (true);
				}
			} else {
				img.sprite = Resources.Load<Sprite> (food + "_2");
				audio.clip = sound_done;
				audio.loop = false;
				audio.Play ();
				// With notFire the clock stops here, so the food never burns.
				if (GameConstan.notFire == true) {
					gameObject.SetActive (false);
				} else {
					imgClock.sprite = Resources.Load<Sprite> ("clock2");
					imgClockEmpty.sprite = Resources.Load<Sprite> ("clock2_empty");
					imgClockFull.sprite = Resources.Load<Sprite> ("clock2_full");
					imgClockFull.fillAmount = 0;
				}
				ClickButton.MeatCompletel = true;
				if (TutorialController.isTutorial && TutorialController.CurrentStep == 2 && _foodOption == FoodOption.Meat) {
					TutorialController.instance.SetStep (3);
				}
			}
			break;
		}
	}
}
