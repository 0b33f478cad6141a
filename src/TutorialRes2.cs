/*
 * Runs a tutorial as a chain of numbered panels. Start begins at step 14 on level 31, or step 15
 * on level 32, while the matching PlayerPrefs key is absent, and otherwise turns itself off. Other
 * scripts, such as TimeCooking1, advance it through the static instance and SetStep, and most
 * steps show only their own panel. The static isTutorial flag is read elsewhere to change
 * gameplay, and FinishTutorial writes the key so the tutorial does not start again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialRes2 : MonoBehaviour
{
    public static TutorialRes2 instance;
    public GameObject[] Tutorial;
    public static int CurrentStep;
    public static bool isTutorial;

    public GameObject btnPanT1;
    public GameObject btnPanV1;
    public GameObject btnDish1;
    public GameObject btnDish2;
    public GameObject starAnim;
    /// <summary>
    /// Takes the first entry of each GameManage list at enable time. Step 2 clones the round pan,
    /// and steps 7 and 13 reset flags on the pans' DragButton1.
    /// </summary>
    private void OnEnable()
    {
        instance = this; 
        btnPanT1 = GameManage.instance.Round_Pan[0];
        btnPanV1 = GameManage.instance.Square_Pan[0];
        btnDish1 = GameManage.instance.ListDish_Bugger[0];
        btnDish2 = GameManage.instance.ListDish_Hotdog[0];
    }
    void Start()
    {
        if(HasTutorial("TutorialRes2Day1") && GameSetting.Num_Levels == 31)
        {
            isTutorial = true;
            SetStep(14);
        }
        else if(GameSetting.Num_Levels == 32 && HasTutorial("TutorialRes2Day2"))
        {
            isTutorial = true;
            SetStep(15);
        }
        else
        {
            isTutorial = false;
            this.gameObject.SetActive(false);
        }       
    }

    /// <summary>
    /// Stores the step in the static CurrentStep before acting. Step numbers index Tutorial
    /// directly, so step 15 needs at least 16 panels; values outside 0 to 15 only update
    /// CurrentStep.
    /// </summary>
    public void SetStep(int step)
    {
        CurrentStep = step;
        switch (step)
        {
            case 0:
                CurrentStep = 0;
                ActiveTutorial(step);
                break;
            case 1:
                CurrentStep = 1;
                ActiveTutorial(step);
                break;
            case 2:
                CurrentStep = 2;
                ActiveTutorial(step);

                // A copy of the round pan is placed inside panel 2 at the pan's own local
                // position, with a star effect centred on the copy.
                GameObject pizza0 = Instantiate(btnPanT1);
                pizza0.transform.SetParent(Tutorial[2].transform);
                pizza0.transform.localScale = Vector3.one;
                pizza0.transform.localPosition = btnPanT1.transform.localPosition;

                GameObject starEff = Instantiate(starAnim);
                starEff.transform.SetParent(pizza0.transform);
                starEff.transform.localScale = Vector3.one;
                starEff.transform.localPosition = Vector3.zero;
                break;
            case 3:
                CurrentStep = 3;
                ActiveTutorial(step);
                break;
            case 4:
                CurrentStep = 4;
                ActiveTutorial(step);
                break;
            case 5:
                // Steps 5 and 12 keep the panel shown by the previous step and only rewrite its
                // text and show its hand image, so they rely on panel 4 or 11 already being
                // active.
                CurrentStep = 5;
                Tutorial[4].transform.Find("Image/Text").GetComponent<Text>().text = "The cooking has finished. Tap on the pizza now to place it on the plate.";
                Tutorial[4].transform.Find("hand/Image").gameObject.SetActive(true);
                break;
            case 6:
                CurrentStep = 6;
                ActiveTutorial(step);
                break;       
            case 7:
                CurrentStep = 7;
                ActiveTutorial(step);
                DragOderFood1 dragOrder = Tutorial[7].transform.Find("btnDish1").GetComponent<DragOderFood1>();
                // The dish in panel 7 is given food id 2 and pulsed, and the pan's burrito flags
                // are cleared so the pan starts empty again.
                dragOrder.idFood = 2;
                LeanTween.scale(dragOrder.gameObject, new Vector3(1.2f, 1.1f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                {
                    LeanTween.scale(dragOrder.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
                });
                btnPanT1.GetComponent<DragButton1>().CheeseComplete = false;
                btnPanT1.GetComponent<DragButton1>().BurritoComplete = false;
                break;
            case 8:
                CurrentStep = 8;
                ActiveTutorial(step);
                break;
            case 9:
                CurrentStep = 9;
                ActiveTutorial(step);
                break;
            case 10:
                CurrentStep = 10;
                ActiveTutorial(step);
                break;        
            case 11:
                CurrentStep = 11;
                ActiveTutorial(step);
                break;
            case 12:
                CurrentStep = 12;
                Tutorial[11].transform.Find("Image/Text").GetComponent<Text>().text = "The meat is fully cooked. Tap on the meat now to add it to the spaghetti";
                Tutorial[11].transform.Find("hand/Image").gameObject.SetActive(true);
                break;
            case 13:
                CurrentStep = 13;
                ActiveTutorial(step);
                // Follows the same pattern for the second dish with food id 7, and clears the meat
                // flag on the square pan.
                DragOderFood1 dragOrderTaco = Tutorial[13].transform.Find("btnDish2").GetComponent<DragOderFood1>();
                dragOrderTaco.idFood = 7;
                LeanTween.scale(dragOrderTaco.gameObject, new Vector3(1.2f, 1.1f, 1), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
                {
                    LeanTween.scale(dragOrderTaco.gameObject, Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
                });
                btnPanV1.GetComponent<DragButton1>().MeatCompletel = false;
                break;       
            case 14: // Day 1
                CurrentStep = 14;
                ActiveTutorial(step);
                break;
            case 15: // Day 2
                CurrentStep = 15;
                ActiveTutorial(step);
                break;
            default:
                break;

        }
    }    

    /// <summary>
    /// Shows one panel and hides every other one; the loop skips the chosen index, so that panel
    /// stays active.
    /// </summary>
    public void ActiveTutorial(int number)
    {
        Tutorial[number].SetActive(true);
        for (int i = 0; i < Tutorial.Length; i++)
        {
            if (i != number)
            {
                Tutorial[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Clears the static flag first, so gameplay stops treating the session as a tutorial, then
    /// hides this object and records the given key.
    /// </summary>
    public void FinishTutorial(string style)
    {
        isTutorial = false;
        this.gameObject.SetActive(false);
        PlayerPrefs.SetInt(style, 1);
    }
    /// <summary>
    /// Returns true when the key has never been written, meaning the tutorial has not been
    /// finished. FinishTutorial writes the key with value 1.
    /// </summary>
    public static bool HasTutorial(string style)
    {
        if (!PlayerPrefs.HasKey(style))
        {
            return true;
        }
        return false;
    }
}
