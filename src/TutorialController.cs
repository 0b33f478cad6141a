/*
 * Shows one tutorial panel at a time for the current level, choosing a tutorial whose preference
 * key has not been saved yet. Start picks the tutorial from GameSetting.Num_Levels. Levels 1 and 2
 * enter through the public SetStep, which moves between steps, while later levels show a single
 * panel. CurrentStep and isTutorial are static and shared with other classes, and instance is set
 * in OnEnable for callers such as TutorialOff. Finishing saves the key so that HasTutorial returns
 * false next time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{

    public static TutorialController instance ;
	/// <summary>
	/// Panels indexed by step number; ActiveTutorial needs every index it is given, up to 25, to
	/// exist.
	/// </summary>
	public GameObject[] Tutorial;
	public static int CurrentStep;
    /// <summary>
    /// Copy of CurrentStep refreshed each frame in Update, so the static value is visible on the
    /// component in the inspector.
    /// </summary>
    public int stepnumber;

    public static bool isTutorial;

	public GameObject handB5;

	public GameObject btnPanT1;
	public GameObject btnDish1;
	public GameObject Coke;
    public GameObject starAnim;





	// Use this for initialization
    void OnEnable()
    {
        // instance and the three references are set here from GameManage, so SetStep cases 2, 4, 5
        // and 7 depend on GameManage.instance being ready when this object is enabled.
        instance = this;

        btnPanT1 = GameManage.instance.Round_Pan[0];
        btnDish1 = GameManage.instance.ListDish_Bugger[0];
        Coke = GameManage.instance.Coke1;
    }



	void Start () {

        // A tutorial runs only when its level matches and its key is unsaved; level 14, and any
        // level above 15, match no branch and disable this object.
        if (HasTutorial("TutorialDay1") && GameSetting.Num_Levels == 1)
        {
            isTutorial = true;
            SetStep(0);


        }
        else if (GameSetting.Num_Levels == 2 && HasTutorial("TutorialDay2"))
        {
            isTutorial = true;
            SetStep(10);


        }
        else if (GameSetting.Num_Levels == 3 && HasTutorial("TutorialHotdog"))
        {
            isTutorial = true;
            // From level 3 on, the step is recorded here and its one panel is shown below.
            CurrentStep = 20;
        }
       
        else if (GameSetting.Num_Levels == 4 && HasTutorial("TutorialTimer"))
        {
            isTutorial = true;
            CurrentStep = 14;
        }
        else if (GameSetting.Num_Levels == 5 && HasTutorial("TutorialHeart"))
        {
            isTutorial = true;
            CurrentStep = 15;
        }
        else if (GameSetting.Num_Levels == 6 && HasTutorial("TutorialKetchup"))
        {
            isTutorial = true;
            CurrentStep = 21;
        }
        else if (GameSetting.Num_Levels == 7 && HasTutorial("TutorialTomato"))
        {
            isTutorial = true;
            CurrentStep = 22;
        }
        else if (GameSetting.Num_Levels == 8 && HasTutorial("TutorialFry"))
        {
            isTutorial = true;
            CurrentStep = 23;
        }
       
        else if (GameSetting.Num_Levels == 9 && HasTutorial("TutorialLecture"))
        {
            isTutorial = true;
            CurrentStep = 24;
        }
        else if (GameSetting.Num_Levels == 10 && HasTutorial("TutorialCustomerHungry"))
        {
            isTutorial = true;
            CurrentStep = 17;
        }
        else if (GameSetting.Num_Levels == 11 && HasTutorial("TutorialGem"))
        {
            isTutorial = true;
            CurrentStep = 16;
        }
        else if (GameSetting.Num_Levels == 12 && HasTutorial("TutorialItemBurn"))
        {
            isTutorial = true;
            CurrentStep = 18;
        }
        
        else if (GameSetting.Num_Levels == 13 && HasTutorial("TutorialCheese"))
        {
            isTutorial = true;
            CurrentStep = 25;
        }
        else if (GameSetting.Num_Levels == 15 && HasTutorial("TutorialBin"))
        {
            isTutorial = true;
            CurrentStep = 19;
        }
        else
        {
            isTutorial = false;
            gameObject.SetActive(false);
        }
        // Levels 1 and 2 already showed their first panel through SetStep, and their starting
        // steps 0 and 10 are below 14, so only the single-panel tutorials are activated here.
        if (isTutorial && CurrentStep >= 14) ActiveTutorial(CurrentStep);

	
	}
	
	public void SetStep (int step) {
		// Steps below the current one are ignored, except 0, which restarts. Example: at step 5,
		// SetStep(3) does nothing and SetStep(6) shows panel 6.
		if (step < CurrentStep && step != 0) {
			return;
		}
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
               // A copy of the real pan button is added to panel 2 at the spot of its placeholder,
               // and both the copy and the placeholder are hidden.
               GameObject panCopy = Instantiate(btnPanT1);
               panCopy.transform.SetParent(Tutorial[2].transform);
                panCopy.transform.localScale = Vector3.one;
                panCopy.transform.localPosition = Tutorial[2].transform.Find("btnPanT1").localPosition;
                panCopy.SetActive(false);
               Tutorial[2].transform.Find("btnPanT1").gameObject.SetActive(false);
                // With blocksRaycasts off, touches pass through panel 2 to the real pan
                // underneath; a CanvasGroup is added if the panel lacks one.
                CanvasGroup canvasGroup = Tutorial[2].gameObject.GetComponent<CanvasGroup>();
		        if ( canvasGroup== null) canvasGroup =  Tutorial[2].gameObject.AddComponent<CanvasGroup>();
		        if (canvasGroup != null)  canvasGroup.blocksRaycasts = false;

               


			break;

		case 3:
				CurrentStep = 3;
				// Step 3 shows no new panel; it rewrites panel 2's text and reveals its hand
				// image.
				Tutorial[2].transform.Find ("Image/Text").GetComponent<Text> ().text = "Tap on the meat to put it in the burger.";
				Tutorial[2].transform.Find ("hand/Image").gameObject.SetActive (true);
			break;

		case 4:
				CurrentStep = 4;
				ActiveTutorial (step);
				DragOderFood dragOrder = Tutorial [4].transform.Find ("btnDish1").gameObject.GetComponent<DragOderFood> ();
				// The panel's dish copy expects food id 1, and the real pan's MeatCompletel flag
				// is reset for this step.
				dragOrder.idFood = 1;
					LeanTween.scale (dragOrder.gameObject, new Vector3 (1.2f, 1.1f, 1.0f), 0.3f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {

				LeanTween.scale(dragOrder.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);

			});

			btnPanT1.GetComponent<DragButton>().MeatCompletel=false;
			break;


		case 5:
				CurrentStep = 5;
				ActiveTutorial (step);
				btnDish1.transform.Find ("Burger").gameObject.SetActive (false);


			break;

		case 6:
				CurrentStep = 6;
				ActiveTutorial (step);
			break;

		case 7:
				CurrentStep = 7;
				ActiveTutorial (step);
				DragOderFood drag = Tutorial [7].transform.Find ("Coke").gameObject.GetComponent<DragOderFood> ();
			drag.idFood = 8;
				// The glass sprite follows the saved soda upgrade, so SodaUp 2 loads
				// "Upgrade/Up2/Soda". The real coke is hidden here and shown again at step 8.
				drag.gameObject.transform.Find ("Glass").gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.SodaUp+"/Soda");
               Coke.SetActive(false);
			break;
		case 8:
				CurrentStep = 8;
				ActiveTutorial (step);
              Coke.SetActive(true);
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
				DragButton pan = Tutorial [11].transform.Find ("btnPanT1").gameObject.GetComponent<DragButton> ();
				pan.burn = true;
			break;

		case 12:
				CurrentStep = 12;
				ActiveTutorial (step);
				DragOderFood dish = Tutorial [12].transform.Find ("btnDish1").gameObject.GetComponent<DragOderFood> ();
				dish.idFood = 1;
			break;


		case 13:
				CurrentStep = 13;
				ActiveTutorial (step);
			break;


		case 14:
				CurrentStep = 12;
				ActiveTutorial (step);
			break;

		case 15:
				CurrentStep = 12;
				ActiveTutorial (step);
			break;

		case 16:
				CurrentStep = 12;
				ActiveTutorial (step);
			break;

		case 17:
				CurrentStep = 17;
				ActiveTutorial (step);
			break;

		case 18:
				CurrentStep = 18;
				ActiveTutorial (step);
			break;

		case 19:
				CurrentStep = 19;
				ActiveTutorial (step);
			break;

		case 20:
				CurrentStep = 20;
				ActiveTutorial (step);
			break;

        case 21:
                CurrentStep = 21;
                ActiveTutorial(step);
                break;

        case 22:
                CurrentStep = 22;
                ActiveTutorial(step);
                break;

        case 23:
                CurrentStep = 23;
                ActiveTutorial(step);
                break;

        case 24:
                CurrentStep = 24;
                ActiveTutorial(step);
                break;
        case 25:
                CurrentStep = 25;
                ActiveTutorial(step);
                break;


		default:
			break;
		}
	}

	public void ActiveTutorial (int number) {
		// The chosen panel is turned on first, then every other panel is turned off; a number
		// outside the array throws.
		Tutorial [number].SetActive (true);
		for (int i = 0; i < Tutorial.Length; i++) {
			if (i != number) {
				Tutorial [i].SetActive (false);
			}
		}
	}

	public void FinishTutorialDay1 () {
		isTutorial = false;
		gameObject.SetActive (false);
		PlayerPrefs.SetInt ("TutorialDay1", 1);
	}

	/// <summary>
	/// Any key stored here with value 1 makes HasTutorial return false afterwards, since only the
	/// key's presence is checked.
	/// </summary>
	public void FinishTutorial (string style) {
		isTutorial = false;
		gameObject.SetActive (false);
		PlayerPrefs.SetInt(style, 1);
	}

	public void ClickCoin () {
	}

    public static bool HasTutorial (string style)
    {


     
        // Returns true when the key is absent; the stored value is never read.
        if (PlayerPrefs.HasKey(style)==false) return true;

        else { return false; }
    }

    private void Update()
    {
        stepnumber = CurrentStep;
    }
}
