/*
 * Drives the level-start panel. Each enable slides the panel in, shows the level number and earned
 * stars, picks which upgrade counts apply to the coming level and may start the upgrade tutorial.
 * Play hides the wave objects and loads scene 3, 6 or 7 by level tier after a three-second loading
 * animation. Closed shrinks the panel away. The static numberStar must be set before the panel is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelScreen : MonoBehaviour
{
    public static LevelScreen instance;

    [SerializeField] Text txtLevel;
    [SerializeField] GameObject loading;
    public Image blue;
    [SerializeField] GameObject[] wave = null;
    public GameObject buttonUpgrade;
    public GameObject lockUpgrade;
    bool loadScene;
    /// <summary>
    /// Set by other code before enabling. Only 1, 2 or 3 animate stars; any other value leaves all
    /// three empty.
    /// </summary>
    public static int numberStar = 0;
    public GameObject[] star;
    public GameObject _FBFunctions;
    public GameObject btnFacebook;
    [SerializeField] int scene = 2;
    public AudioSource audio;
    public GameObject highScores;
    private void Awake()
    {
        // High scores are shown only when the isLoginFB preference exists, whatever its value.
        if (PlayerPrefs.HasKey("isLoginFB"))
        {
            highScores.SetActive(true);
        }
        else
        {
            highScores.SetActive(false);
        }
    }

    private void OnEnable ()
    {
        instance = this;
        updateGraphicsButtonFacebook();
        txtLevel.text = "LEVEL " + GameSetting.Num_Levels;
        audio.volume = SettingSoundMusic.volumSound;
        blue.enabled = true;
        // The upgrade button unlocks once the upgrade tutorial is done, or on level 5, where that
        // tutorial runs.
        if (PlayerPrefs.HasKey("TutorialUpgrade") || GameSetting.Num_Levels == 5)
        {
            lockUpgrade.SetActive(false);
            buttonUpgrade.SetActive(true);
        }
        else
        {
            lockUpgrade.SetActive(true);
            buttonUpgrade.SetActive(false);
        }
		// Three chained tweens overshoot to x 100, swing back to -40 and settle at 0, taking 0.75
		// seconds in all. The score is posted only after the second step, and only when the
		// isLoginFB key exists and the FBManager component is present.
		LeanTween.moveLocalX (gameObject, 100, 0.3f).setEase (LeanTweenType.easeInOutSine).setOnComplete (() => {
			LeanTween.moveLocalX (gameObject, -40, 0.25f).setEase (LeanTweenType.easeInOutSine).setOnComplete (() => {
				LeanTween.moveLocalX (gameObject, 0, 0.2f).setEase (LeanTweenType.easeInOutSine);
				_FBFunctions.SetActive(true);
				if(PlayerPrefs.HasKey("isLoginFB") && _FBFunctions.GetComponent<GS.FBManager>() != null)
				{
					_FBFunctions.GetComponent<GS.FBManager>().PostScore();
				}
            });}
        );
        // Resets all three stars to the empty sprite so that stars from an earlier showing do not
        // remain.
        star[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Star/tran");
        star[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Star/tran");
        star[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Star/tran");

        // The star coroutines wait 0.5, 0.85 and 1.2 seconds, so the stars pop in one after
        // another.
        if (numberStar == 1)
        {
            StartCoroutine(star1());
        }
        else if (numberStar == 2)
        {
            StartCoroutine(star1());
            StartCoroutine(star2());
        }
        else if (numberStar == 3)
        {
            StartCoroutine(star1());
            StartCoroutine(star2());
            StartCoroutine(star3());
        }
        // Upgrade counts come from a separate set of keys per tier, each defaulting to 1. Level 71
        // and up uses the Up2 keys, levels 31 to 70 use the Up keys, and lower levels use the
        // plain keys; for example, level 40 reads Pan1Up.
        if (GameSetting.Num_Levels >= 71)
        {
            GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt("Pan1Up2", 1);
            GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("Disk1Up2", 1);
            GameSetting.Square_Pan_Num = PlayerPrefsX.GetInt("Pan2Up2", 1);
            GameSetting.Dish_Hotdog_Num = PlayerPrefsX.GetInt("Disk2Up2", 1);

        }
        else if (GameSetting.Num_Levels >= 31)
        {
            GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt("Pan1Up", 1);
            GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("Disk1Up", 1);
            GameSetting.Square_Pan_Num = PlayerPrefsX.GetInt("Pan2Up", 1);
            GameSetting.Dish_Hotdog_Num = PlayerPrefsX.GetInt("Disk2Up", 1);
        }
        else
        {
            GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt("Pan1", 1);
            GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("Disk1", 1);
            GameSetting.Square_Pan_Num = PlayerPrefsX.GetInt("Pan2", 1);
            GameSetting.Dish_Hotdog_Num = PlayerPrefsX.GetInt("Disk2", 1);
        }
        // The upgrade tutorial starts only on level 5, before the TutorialUpgrade key exists. Its
        // isTutorial flag also makes Play return early.
        if (!PlayerPrefs.HasKey("TutorialUpgrade") && GameSetting.Num_Levels == 5)
        {
            TutorialUpgrade.isTutorial = true;
            StartCoroutine(CircleTutorialUpgrade());
        }
        else
        {
            TutorialUpgrade.isTutorial = false;
        }
    }
    void Start ()
    {
        // On the first visit only, the map tutorial advances to step 3 after a 0.8-second delay.
        if (!PlayerPrefs.HasKey("TutorialMap1"))
        {

            StartCoroutine(CircleAnimation());
        }
    }
    IEnumerator CircleAnimation()
    {
        yield return new WaitForSeconds(0.8f);
        TutorialMap.instance.SetStep(3);
    }
    IEnumerator CircleTutorialUpgrade()
    {
        yield return new WaitForSeconds(0.8f);
        TutorialMap.instance.SetStep(4);
    }
    /// <summary>
    /// Scales the panel to zero, then moves it to x -1024 and restores full scale, so the next
    /// OnEnable slide starts from there at normal size.
    /// </summary>
    public void Closed()
    {
        _FBFunctions.SetActive(false);
        blue.enabled = false;
        LeanTween.scale(gameObject, Vector3.zero, 0.3f)
                 .setUseEstimatedTime(true)
                 .setEase(LeanTweenType.easeInBack)
                 .setOnComplete(() => {
                    transform.localPosition = new Vector3(-1024,0,0);
                    transform.localScale = Vector3.one;
                    gameObject.SetActive(false);
                 });
        SoundManager.instance.SoundButtonClosed();
    }

    public void LoginFBFunctions()
    {
        SoundManager.instance.SoundButtonClick();
    }
    public void afterLoading()
    {
        // Sets a flag read by the next scene; the load here is synchronous and targets build index
        // 2.
        LoadData.fromUgrade = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        SoundManager.instance.SoundButtonClick();
    }
    /// <summary>
    /// Waits the given whole seconds, then loads asynchronously; the loop keeps the coroutine alive
    /// until loading finishes.
    /// </summary>
    IEnumerator LoadNewScene(int time,int idScene)
    {
        yield return new WaitForSeconds(time);
        AsyncOperation async = SceneManager.LoadSceneAsync(idScene);
        while (!async.isDone)
        {
            yield return null;
        }
    }
    /// <summary>
    /// The scene load is scheduled first. The Loading prefab is then created under the given
    /// parent, centered at unit scale, and its Animlogo child, which must carry LoadingAnimation,
    /// animates during the wait.
    /// </summary>
    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        StartCoroutine(LoadNewScene(timeAnimation, nextScene));
        GameObject _loadingGame = Instantiate(Resources.Load("Loading") as GameObject);
        _loadingGame.transform.SetParent(transform);
        _loadingGame.transform.localPosition = Vector3.zero;
        _loadingGame.transform.localScale = Vector3.one;
        _loadingGame.transform.Find("Animlogo").GetComponent<LoadingAnimation>().Animation();

    }

    /// <summary>
    /// The click sound plays even when the upgrade tutorial blocks starting the level.
    /// </summary>
    public void Play()
    {
        SoundManager.instance.Sound_ButtonPlay();
        if (TutorialUpgrade.isTutorial)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("TutorialMap1"))
        {
            PlayerPrefs.SetInt("TutorialMap1", 1);
        }

        // Uses the same tiers as the upgrade keys: level 71 and up loads scene 7, 31 to 70 loads
        // scene 6, and lower levels load scene 3, each after 3 seconds.
        if (GameSetting.Num_Levels >= 71)
        {

            loadingDay(transform.root, 3, 7);
        }
        else if (GameSetting.Num_Levels >= 31)
        {
            loadingDay(transform.root, 3, 6);
        }
        else
        {
            loadingDay(transform.root, 3, 3);
        }
        // Each wave entry is hidden only if assigned, and the array needs at least three slots.
        if (wave[0])
        {
            wave[0].SetActive(false);
        }
        if (wave[1])
        {
            wave[1].SetActive(false);
        }
        if (wave[2])
        {
            wave[2].SetActive(false);
        }
    }
    /// <summary>
    /// Swaps in the filled star sprite, then scales it to 1.5 and back to 1 over 0.35 seconds;
    /// star2 and star3 do the same with longer waits.
    /// </summary>
    IEnumerator star1()
    {
        yield return new WaitForSeconds(0.5f);
        star[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Star/star-level");

        LeanTween.scale(star[0], new Vector3(1.5f, 1.5f, 1f), 0.2f).setOnComplete(() =>
        {
            LeanTween.scale(star[0], Vector3.one, 0.15f);
        });

    }
    IEnumerator star2()
    {
        yield return new WaitForSeconds(0.85f);
        star[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Star/star-level");

        LeanTween.scale(star[1], new Vector3(1.5f, 1.5f, 1f), 0.2f).setOnComplete(() =>
        {
            LeanTween.scale(star[1], Vector3.one, 0.15f);
        });

    }
    IEnumerator star3()
    {
        yield return new WaitForSeconds(1.2f);
        star[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Star/star-level");

        LeanTween.scale(star[2], new Vector3(1.5f, 1.5f, 1f), 0.2f).setOnComplete(() =>
        {
            LeanTween.scale(star[2], Vector3.one, 0.15f);
        });

    }
    void Update()
    {

    }


    /// <summary>
    /// Uses the SDK's live login state, unlike Awake and the score post, which check the isLoginFB
    /// preference.
    /// </summary>
    void updateGraphicsButtonFacebook()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            btnFacebook.SetActive(false);
        }
        else
        {
            btnFacebook.SetActive(true);
        }
    }
}
