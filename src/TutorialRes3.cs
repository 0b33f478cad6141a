/*
 * Runs a step-by-step tutorial overlay for two levels. Start shows step 14 on level 71 or step 15
 * on level 85 when the matching PlayerPrefs key is absent, and otherwise hides the overlay.
 * SetStep stores the step in the static CurrentStep and usually shows only the Tutorial panel with
 * that index. TimeCooking2 calls SetStep as cooking stages finish and reads isTutorial to hold
 * back burning. FinishTutorial writes the key so the tutorial is not shown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialRes3 : MonoBehaviour {
	
	public static TutorialRes3 instance;
	public GameObject[] Tutorial;
	public static int CurrentStep;
	public static bool isTutorial;
	public GameObject btnPanT1;
	public GameObject btnPanV1;
	public GameObject btnDish1;
	public GameObject btnDish2;
	public GameObject starAnim;

	void OnEnable() {
		instance = this;
		// These references are taken from GameManage.instance on each enable, so GameManage must
		// be ready first, and values set in the inspector are replaced.
		btnPanT1 = GameManage.instance.Round_Pan[0];
		btnPanV1 = GameManage.instance.Square_Pan[0];
		btnDish1 = GameManage.instance.ListDish_Bugger[0];
		btnDish2 = GameManage.instance.ListDish_Hotdog[0];
	}

	void Start() {
		// On any other level, or once the key exists, isTutorial is cleared and the overlay is
		// disabled.
		if(DoShowTutorial ("TutorialRes3Day1") && GameSetting.Num_Levels == 71) {
			isTutorial = true;
			SetStep (14);
		} else if(GameSetting.Num_Levels == 85 && DoShowTutorial ("TutorialRes3Day2")) {
			isTutorial = true;
			SetStep (15);
		} else {
			isTutorial = false;
			gameObject.SetActive (false);
		}
	}

	public void SetStep(int step) {
		// Stored before the switch, so even an unknown step number updates CurrentStep without
		// changing any panel.
		CurrentStep = step;
		switch (step) {
			case 0:
				CurrentStep = 0;
				ActiveTutorial (step);
				break;
			case 1:
				CurrentStep = 1;
				ActiveTutorial (step);
				break;
			case 2:
				CurrentStep = 2;
				ActiveTutorial (step);
				// A copy of the first round pan goes inside panel 2 at the pan's local position,
				// with a star effect at its centre.
				GameObject panCopy = Instantiate (btnPanT1);
				panCopy.transform.SetParent (Tutorial [2].transform);
				panCopy.transform.localScale = Vector3.one;
				panCopy.transform.localPosition = btnPanT1.transform.localPosition;
				GameObject starEff = Instantiate (starAnim);
				starEff.transform.SetParent (panCopy.transform);
				starEff.transform.localScale = Vector3.one;
				starEff.transform.localPosition = Vector3.zero;
				break;
			case 3:
				CurrentStep = 3;
				ActiveTutorial (step);
				break;
			case 4:
				CurrentStep = 4;
				ActiveTutorial (step);
				break;
			case 5:
				CurrentStep = 5;
				// Steps 5 and 12 do not switch panels. They rewrite the text and show the hand in
				// panels 4 and 11, which steps 4 and 11 made visible.
				Tutorial [4].transform.Find ("Image/Text").GetComponent<Text> ().resizeTextForBestFit = true;
				Tutorial [4].transform.Find ("Image/Text").GetComponent<Text> ().text = "The cooking has finished. Tap on the soup now to put it in the bowl.";
				Tutorial [4].transform.Find ("hand/Image").gameObject.SetActive (true);
				break;
			case 6:
				CurrentStep = 6;
				ActiveTutorial (step);
				break;
			case 7:
				CurrentStep = 7;
				ActiveTutorial (step);
				// Dish 1 gets idFood 2 and a bounce, and the pan's burrito and cheese flags are
				// cleared so it counts as empty again.
				DragOderFood2 dragOrder = Tutorial [7].transform.Find ("btnDish1").GetComponent<DragOderFood2> ();
				dragOrder.idFood = 2;
				LeanTween.scale (dragOrder.gameObject, new Vector3 (1.2f, 1.1f, 1.0f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (
					()=>{
						LeanTween.scale (dragOrder.gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeOutBack);
					}
				);
				btnPanT1.GetComponent<DragButton2> ().CheeseComplete = false;
				btnPanT1.GetComponent<DragButton2> ().BurritoComplete = false;
				break;
			case 8:
				CurrentStep = 8;
				ActiveTutorial (step);
				break;
			case 9:
				CurrentStep = 9;
				ActiveTutorial (step);
				break;
			case 10:
				CurrentStep = 10;
				ActiveTutorial (step);
				break;
			case 11:
				CurrentStep = 11;
				ActiveTutorial (step);
				break;
			case 12:
				CurrentStep = 12;
				Tutorial [11].transform.Find ("Image/Text").GetComponent<Text> ().text = "The noodles are fully cooked. Tap on the noodles now to add it to the plate";
				Tutorial [11].transform.Find ("hand/Image").gameObject.SetActive (true);
				break;
			case 13:
				CurrentStep = 13;
				ActiveTutorial (step);
				// Dish 2 gets idFood 7 and the same bounce, and the square pan's meat flag is
				// cleared.
				DragOderFood2 dragOrderTaco = Tutorial [13].transform.Find ("btnDish2").GetComponent<DragOderFood2> ();
				dragOrderTaco.idFood = 7;
				LeanTween.scale (dragOrderTaco.gameObject, new Vector3 (1.2f, 1.1f, 1.0f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (
					()=>{
						LeanTween.scale (dragOrderTaco.gameObject, Vector3.one, 0.3f).setEase (LeanTweenType.easeOutBack);
					}
				);
				btnPanV1.GetComponent<DragButton2> ().MeatCompletel = false;
				break;
		case 14:
			CurrentStep = 14;
			ActiveTutorial (step);
			break;
		case 15:
			CurrentStep = 15;
			ActiveTutorial (step);
			break;
			default:
				break;
		}
	}

	/// <summary>
	/// Shows panel number and hides all the others. number must be a valid index into Tutorial, so
	/// steps 14 and 15 need at least 16 panels.
	/// </summary>
	public void ActiveTutorial(int number) {
		Tutorial [number].SetActive (true);
		for (int i = 0; i < Tutorial.Length; i ++) {
			if(i != number) {
				Tutorial [i].SetActive (false);
			}
		}
	}

	public void FinishTutorial(string style) {
		isTutorial = false;
		gameObject.SetActive (false);
		// Any stored value counts, because DoShowTutorial only checks whether the key exists.
		PlayerPrefs.SetInt(style, 1);
	}

	public static bool DoShowTutorial(string style) {
		if(!PlayerPrefs.HasKey(style)) {
			return true;
		}
		return false; 
	}
}
