/*
 * Loads saved upgrade levels and cooking times into GameSetting, then starts play by showing a
 * loading overlay while the next scene loads. Start fills the settings once, and StartGame reads
 * or creates the saved level before loading scene 2. resetUpgrade wipes every saved preference and
 * rebuilds the defaults. The preference keys read here are the ones the upgrade popup writes, so
 * renaming one on either side loses saved progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SetData : MonoBehaviour {

	// Use this for initialization
	public GameObject Canvas;
	bool isDBFinal;

	public Text nameDBButton;

	void Start () {
		InitValue ();


            GameConstan.dataName = "CookingCrazeTest.db";
    
		
	}

    /// <summary>
    /// Waits `time` seconds of scaled game time, then loads the scene at build index idScene
    /// asynchronously, yielding one frame at a time until it is done.
    /// </summary>
    IEnumerator LoadNewScene(int time,int idScene)
    {
        yield return new WaitForSeconds(time);
 
        AsyncOperation async = Application.LoadLevelAsync(idScene);
        while (!async.isDone)
        {
            yield return null;
        }
       
    }

    /// <summary>
    /// Starts the delayed scene load on this component and, in the same frame, places the Resources
    /// "Loading" prefab at the centre of the given parent with unit scale; the overlay's own
    /// animation time is fixed at 5 and does not follow timeAnimation.
    /// </summary>
    public void loadingDay(Transform transform,int timeAnimation,int nextScene)
    {
        StartCoroutine(LoadNewScene(timeAnimation, nextScene));
             GameObject obj = Instantiate((GameObject)Resources.Load("Loading"));
            obj.transform.SetParent(transform);
            obj.transform.localPosition = Vector3.zero;
             obj.transform.localScale = Vector3.one;
             obj.transform.Find("Animlogo").gameObject.GetComponent<LoadingAnimation>().timeLoad=5f;
             obj.transform.Find("Animlogo").gameObject.GetComponent<LoadingAnimation>().Animation();
    }
	/// <summary>
	/// Each value defaults to level 1, and each cooking time to 7, when nothing is saved yet; the
	/// settings plist is stored when absent.
	/// </summary>
	void InitValue () {
		// The settings text is copied from Resources only when no saved copy exists, so an
		// existing stored copy is left as it is.
		if (!PlayerPrefs.HasKey ("KEY_CONTENT_PLIST"))
			PlayerPrefs.SetString ("KEY_CONTENT_PLIST", Resources.Load<TextAsset> ("_Data/Settings").text);
		// Keys such as "Pan1" and "Disk1" must match those written by SetInfoProduct.Upgrade,
		// where 1 is the starting level and 3 the cap.
		GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt ("Pan1", 1);
		GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt ("Disk1", 1);
		GameSetting.MeatUp = PlayerPrefsX.GetInt ("MeatUp", 1);
		GameSetting.SausageUp = PlayerPrefsX.GetInt ("SausageUp", 1);
        GameSetting.HotdogUp = PlayerPrefsX.GetInt("HotdogUp", 1);
        GameSetting.BurgerUp = PlayerPrefsX.GetInt("BurgerUp", 1);
		GameSetting.TomatoUp = PlayerPrefsX.GetInt ("TomatoUp", 1);
        GameSetting.CokeUp = PlayerPrefsX.GetInt("CokeUp", 1);


        GameSetting.Square_Pan_Num = PlayerPrefsX.GetInt ("Pan2", 1);
		GameSetting.Dish_Hotdog_Num = PlayerPrefsX.GetInt ("Disk2", 1);
        GameSetting.FriedUp = PlayerPrefsX.GetInt("FriedUp", 1);
		GameSetting.MachineUp = PlayerPrefsX.GetInt ("MachineUp", 1);
		GameSetting.LettuceUp = PlayerPrefsX.GetInt ("LettuceUp", 1);
		GameSetting.CheeseUp = PlayerPrefsX.GetInt ("CheeseUp", 1);
		GameSetting.SodaUp = PlayerPrefsX.GetInt ("SodaUp", 1);
		GameSetting.ChetkupUp = PlayerPrefsX.GetInt ("ChetkupUp", 1);


        // Cooking times start at 7; a pan upgrade overwrites TimeMeat or TimeSausage with that
        // popup's setNew value.
        GameSetting.TimeMeat = PlayerPrefsX.GetInt("TimeMeat", 7);
        GameSetting.TimeSausage = PlayerPrefsX.GetInt ("TimeSausage", 7);
        GameSetting.TimeSoda = PlayerPrefsX.GetInt ("TimeSoda", 7);
        GameSetting.TimeFried = PlayerPrefsX.GetInt ("TimeFried", 7);

			GameSetting.BurritoUp = PlayerPrefs.GetInt ("BurritoUp",1);
			GameSetting.TacoUp = PlayerPrefsX.GetInt ("TacoUp", 1);
			GameSetting.Cheese2Up = PlayerPrefsX.GetInt ("Cheese2Up", 1);
			GameSetting.Meat2Up = PlayerPrefsX.GetInt ("Meat2Up", 1);
			GameSetting.SaladUp = PlayerPrefsX.GetInt ("SaladUp", 1);
			GameSetting.GuacaoleUp = PlayerPrefsX.GetInt ("GuacaoleUp", 1);
			GameSetting.ChilliUp = PlayerPrefsX.GetInt ("ChilliUp", 1);
			GameSetting.YorgurtUp = PlayerPrefsX.GetInt ("YorgurtUp", 1);
			GameSetting.Soda2Up = PlayerPrefsX.GetInt ("Soda2Up", 1);
			GameSetting.MachineNachoUp = PlayerPrefsX.GetInt ("MachineNachoUp", 1);
			GameSetting.NachoUp = PlayerPrefsX.GetInt ("NachoUp", 1);


			GameSetting.TimeBurrito = PlayerPrefsX.GetInt ("TimeBurrito", 7);
			GameSetting.TimeTaco = PlayerPrefsX.GetInt ("TimeTaco", 7);
			GameSetting.TimeMachineNacho = PlayerPrefsX.GetInt ("TimeMachineNacho", 7);


			GameSetting.BurritoUp2 = PlayerPrefs.GetInt ("BurritoUp2", 1);
			GameSetting.TacoUp2 = PlayerPrefsX.GetInt ("TacoUp2", 1);
			GameSetting.Cheese2Up2 = PlayerPrefsX.GetInt ("Cheese2Up2", 1);
			GameSetting.Meat2Up2 = PlayerPrefsX.GetInt ("Meat2Up2", 1);
			GameSetting.SaladUp2 = PlayerPrefsX.GetInt ("SaladUp2", 1);
			GameSetting.GuacaoleUp2 = PlayerPrefsX.GetInt ("GuacaoleUp2", 1);
			GameSetting.ChilliUp2 = PlayerPrefsX.GetInt ("ChilliUp2", 1);
			GameSetting.YorgurtUp2 = PlayerPrefsX.GetInt ("YorgurtUp2", 1);
			GameSetting.Soda2Up2 = PlayerPrefsX.GetInt ("Soda2Up2", 1);
			GameSetting.MachineNachoUp2 = PlayerPrefsX.GetInt ("MachineNachoUp2", 1);
			GameSetting.NachoUp2 = PlayerPrefsX.GetInt ("NachoUp2", 1);
	}

	public void StartGame () {
        SoundManager.instance.Sound_ButtonPlay();
		// With no saved level this is a first run, so level 1 is stored; either way scene 2 loads
		// after a 3-second wait.
		if (!PlayerPrefs.HasKey ("Levels")) {
			PlayerPrefs.SetInt ("Levels", 1);
			GameSetting.Num_Levels = 1;
            loadingDay(Canvas.transform, 3, 2);
		}
		else {
			GameSetting.Num_Levels = PlayerPrefs.GetInt ("Levels");
            loadingDay(Canvas.transform, 3, 2);
          
		}
	}

	public void resetUpgrade () {
		// DeleteAll removes every preference, including the saved level and the tutorial keys that
		// TutorialController checks, so the next StartGame counts as a first run and tutorials
		// show again; InitValue then restores the defaults and the settings copy before 1000 coins
		// are added.
		PlayerPrefs.DeleteAll ();
		InitValue ();
		GameConstan.AddCoin (1000);
	}
}
