/*
 * Drives the level-select map and loads per-level data into GameSetting. Start registers the
 * static instance, unlocks start boosts, and marks a newly opened level with a star prefab. It
 * then locks or unlocks each level button from the saved "Levels" count, sets its star sprite,
 * reopens the last upgraded level if asked, and scrolls the grid toward the current level. The
 * other methods look up rows in CookingDataManager.Data by id with First, so an id with no row
 * throws, and copy them into static GameSetting fields. loadingDay switches scenes behind a
 * loading overlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadData : MonoBehaviour
{

  /// <summary>
  /// Set in Start, so it is usable only after a map's Start has run, and each new map overwrites
  /// it.
  /// </summary>
  public static LoadData instance = null;

  /// <summary>
  /// Button i stands for level i+1: unlocking, saved stars, the star prefab and the auto-click all
  /// index it as level minus one.
  /// </summary>
  public DragSelectLevel[] Drag_Level;
  public GameObject grid;
  /// <summary>
  /// When true at Start, level GameSetting.Num_Levels is opened at once and the flag is cleared, so
  /// it fires once per setting.
  /// </summary>
  public static bool fromUgrade;
  private int upgradeIndex;
  /// <summary>
  /// Holds LoadDataMission's result until GetCurResult returns it.
  /// </summary>
  private int CurResultNumber;
  private string path = string.Empty;

  private void Start()
  {
    instance = this;
    // Boosts act from restaurant 2 on: reaching level 31, 32, 33 unlocks startBoost1..3.
    for (int b = 1; b <= 3 && PlayerPrefsX.GetInt("Levels", 1) >= 30 + b; b++)
      GameConstan.saveSomeThing("startBoost" + b);

    // The flag is cleared before it is used, so the star prefab appears only on the first map
    // visit after a level opens.
    if (PlayerPrefsX.GetBool("openNewLevel", false))
    {
      PlayerPrefsX.SetBool("openNewLevel", false);
      int curLevel = PlayerPrefs.GetInt("Levels");
      // The star goes on the saved level's button (Drag_Level[curLevel - 1]), except when that
      // level is 2.
      if (curLevel != 2)
      {
        GameObject upgrade = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
        upgrade.transform.SetParent(Drag_Level[curLevel - 1].transform);
        upgrade.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        upgrade.transform.localPosition = Vector3.zero;
        upgrade.SetActive(true);
      }
    }
    for (int i = 0; i < Drag_Level.Length; i++)
    {
      // Throws if any button's idLevel has no GamePlay row.
      GamePlay dataStar = CookingDataManager.Data.GamePlay.First(x => Convert.ToInt32(x.LEVELS) == Drag_Level[i].idLevel);

      // ATTENTION: Write here to check level in prefab
      int _level = 0;
      // With Levels = 5, buttons 0 to 4 (levels 1 to 5) unlock and the rest stay locked.
      if (i + 1 > PlayerPrefsX.GetInt("Levels", 1))
      {
        _level = 0;
      }
      else _level = 1;

      if (_level == 0)
      {
        Drag_Level[i].imageButton.sprite = Resources.Load<Sprite>("MapScreen/level-lock");
        Drag_Level[i].star.enabled = false;
        Drag_Level[i].unlock = false;
        Drag_Level[i].textUnlock.SetActive(false);
        Drag_Level[i].textLock.SetActive(true);
      }
      else
      {
        Drag_Level[i].unlock = true;
        Drag_Level[i].star.enabled = true;
        Drag_Level[i].textUnlock.SetActive(true);
        Drag_Level[i].textLock.SetActive(false);

        // Stars are read by button position but saved under the button's idLevel.
        int star = PlayerPrefsX.GetInt("numberStar" + (i + 1).ToString(), 0);

        Drag_Level[i].numberStar = star;
        //save star
        GameConstan.saveStar(star, Drag_Level[i].idLevel.ToString());

        // A star value outside 0 to 3 leaves the prefab's star sprite in place.
        if (star == 0)
        {
          Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/0star");
        }
        else if (star == 1)
        {
          Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/1star");
        }
        else if (star == 2)
        {
          Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/2star");
        }
        else if (star == 3)
        {
          Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/3star");
        }
      }
    }

    if (fromUgrade)
    {
      fromUgrade = false;
      // Num_Levels counts from 1, so level 12 clicks Drag_Level[11].
      Drag_Level[GameSetting.Num_Levels - 1].AutoClickLevel();
    }

    /****** CODE MOVE SCREEN to lv current ******/
    int _curlevel = PlayerPrefsX.GetInt("Levels", 1);
    // Screens wider than 1.34:1 cap the scroll target at level 61, and narrower ones at level 63.
    float ratioWidth = (float)Screen.width / (float)Screen.height;

    if (ratioWidth > 1.34f)
    {
      if (_curlevel > 61)
      {
        _curlevel = 61;
      }
    }
    else
    {
      if (_curlevel > 63)
      {
        _curlevel = 63;
      }
    }

    // Each band has its own base offset, and x = base − button x − 500, capped at 1560. For
    // example, level 25 with its button at x 1000 gives 694 − 1000 − 500 = −806. Below level 10
    // the grid is not moved.
    if (_curlevel >= 41)
    {
      //Scene 3
      float posX = -697 - Drag_Level[_curlevel - 1].transform.localPosition.x - 500;

      if (posX > 1560)
      {
        posX = 1560;//max possition
      }

      grid.transform.localPosition = new Vector3(posX, grid.transform.localPosition.y, 0);
    }
    else if (_curlevel >= 21)
    {
      //Scene 2
      float posX = 694 - Drag_Level[_curlevel - 1].transform.localPosition.x - 500;

      if (posX > 1560)
      {
        posX = 1560;//max possition
      }

      grid.transform.localPosition = new Vector3(posX, grid.transform.localPosition.y, 0);
    }
    else if (_curlevel >= 10)
    {
      //Scene 1
      float posX = 2085 - Drag_Level[_curlevel - 1].transform.localPosition.x - 500;

      if (posX > 1560)
      {
        posX = 1560;//max possition
      }

      grid.transform.localPosition = new Vector3(posX, grid.transform.localPosition.y, 0);
    }
  }

  /// <summary>
  /// After the 3-second overlay it loads build index 8, 5 or 4, by the level band of Num_Levels.
  /// </summary>
  public void ScreenUpgrade()
  {
    if (GameSetting.Num_Levels >= 71)
    {
      loadingDay(transform.root, 3, 8); //level 71 -> scene3 -> Restaurant
    }
    else if (GameSetting.Num_Levels >= 31)
    {
      loadingDay(transform.root, 3, 5); //level 31 -> scene2 -> Restaurant
    }
    else
    {
      loadingDay(transform.root, 3, 4); // scene1 -> Restaurant 
    }

    SoundManager.instance.SoundButtonClick();
  }

  /// <summary>
  /// Always loads build index 5, whatever the level.
  /// </summary>
  public void ScreenUpgrade1()
  {
    loadingDay(transform.root, 3, 5);
    SoundManager.instance.SoundButtonClick();
  }

  //LOAD INFO GAMEPLAY
  public void LoadInfoGameplay(int idLevels)
  {
    // Every GamePlay column goes through Convert.ToInt32 into the matching static GameSetting
    // field.
    GamePlay _gamePlay = CookingDataManager.Data.GamePlay.First(x => Convert.ToInt32(x.LEVELS) == idLevels);
    GameSetting.CUS_NUM = Convert.ToInt32(_gamePlay.NUM_CUS);
    GameSetting.TIME_LEVEL = Convert.ToInt32(_gamePlay.TIME_LEVEL);
    GameSetting.TIME_CUS = Convert.ToInt32(_gamePlay.TIME_CUS_WAITING);
    GameSetting.STAR1 = Convert.ToInt32(_gamePlay.STAR_1);
    GameSetting.STAR2 = Convert.ToInt32(_gamePlay.STAR_2);
    GameSetting.STAR3 = Convert.ToInt32(_gamePlay.STAR_3);
    GameSetting.STAR = Convert.ToInt32(_gamePlay.STAR);
    GameSetting.NUM_FOOD = Convert.ToInt32(_gamePlay.NUM_FOOD);
    GameSetting.isFinish = Convert.ToInt32(_gamePlay.isFinish);

  }

  /// <summary>
  /// Fills ListTimeCus: slot 0 gets MIN_TIME, slot 1 gets MAX_TIME, and every later slot gets a
  /// random whole number from 5 to 7, because the int Range excludes 8.
  /// </summary>
  public void LoadTimeCharacter(int idLevels)
  {
    TimeInitCus _timeInitCus = CookingDataManager.Data.TimeInitCus.First(x => Convert.ToInt32(x.LEVELS) == idLevels);

    for (int i = 0; i < GameSetting.ListTimeCus.Length; i++)
    {
      if (i >= 2)
      {
        GameSetting.ListTimeCus[i] = UnityEngine.Random.Range(5, 8);
      }
      else
      {
        GameSetting.ListTimeCus[i] = i == 0 ? Convert.ToSingle(_timeInitCus.MIN_TIME) : Convert.ToSingle(_timeInitCus.MAX_TIME);
      }
    }
  }
  /// <summary>
  /// Replaces the array with a new two-element [MIN_TIME, MAX_TIME] pair for the level.
  /// </summary>
  public void LoadTimeCharacterRandom(int idLevels)
  {
    TimeInitCus _timeInitCus = CookingDataManager.Data.TimeInitCus.First(x => Convert.ToInt32(x.LEVELS) == idLevels);
    GameSetting.ListTimeCusRandom = new float[] { Convert.ToSingle(_timeInitCus.MIN_TIME), Convert.ToSingle(_timeInitCus.MAX_TIME) };
  }

  /// <summary>
  /// Reads the level's three food ids from the Burger, Hotdog and Potato columns.
  /// </summary>
  public void LoadFood(int idLevels)
  {
    FOOD _food = CookingDataManager.Data.FOOD.First(x => Convert.ToInt32(x.Levels) == idLevels);
    GameSetting.FoodID1 = Convert.ToInt32(_food.Burger);
    GameSetting.FoodID2 = Convert.ToInt32(_food.Hotdog);
    GameSetting.FoodID3 = Convert.ToInt32(_food.Potato);
  }

  public void LoadDataUpgrade(int id, int index)
  {
    // Looks up the row for both product and rank; the result is returned through the
    // upgradeIndex field, so TimerCook must call this first.
    Upgrade _ugrade = CookingDataManager.Data.Upgrade.First(x => Convert.ToInt32(x.IdProduct) == id && Convert.ToInt32(x.Rank) == index);
    upgradeIndex = Convert.ToInt32(_ugrade.Index);
  }

  /// <summary>
  /// For example, TimerCook(2, 3) returns the Index of the row with IdProduct 2 and Rank 3.
  /// </summary>
  public int TimerCook(int id, int index)
  {
    LoadDataUpgrade(id, index);
    return upgradeIndex;
  }

  /// <summary>
  /// Matches the first mission whose CONTENT contains id as a substring, so a short id can match an
  /// earlier mission.
  /// </summary>
  public void LoadDataMission(string id)
  {
    MISSION _mis = CookingDataManager.Data.MISSION.First(x => x.CONTENT.Contains(id));
    CurResultNumber = Convert.ToInt32(_mis.CUR_RESULT);
  }

  public int GetCurResult(string id)
  {
    LoadDataMission(id);
    return CurResultNumber;
  }

  /// <summary>
  /// Waits a whole number of seconds, then loads the scene by build index and yields each frame
  /// until the load is done.
  /// </summary>
  IEnumerator LoadNewScene(int time, int idScene)
  {
    yield return new WaitForSeconds(time);
    AsyncOperation async = SceneManager.LoadSceneAsync(idScene);
    while (!async.isDone)
    {
      yield return null;
    }
  }

  /// <summary>
  /// The coroutine starts first, so the delay counts from this call. The overlay comes from
  /// Resources "Loading", is reset under the given transform, and needs a child "Animlogo" with
  /// LoadingAnimation.
  /// </summary>
  public void loadingDay(Transform transform, int timeAnimation, int nextScene)
  {
    StartCoroutine(LoadNewScene(timeAnimation, nextScene));
    GameObject obj = Instantiate(Resources.Load("Loading")) as GameObject;
    obj.transform.SetParent(transform);
    obj.transform.localPosition = Vector3.zero;
    obj.transform.localScale = Vector3.one;
    obj.transform.Find("Animlogo").GetComponent<LoadingAnimation>().Animation();
  }
}
