/*
 * Builds the mission list each time the panel opens. It clears the grid, spawns one row per
 * mission, works out each mission's progress from saved preferences, and shows the row as complete
 * or claimable. The first time a mission reaches its target, its name is saved and the done
 * counter rises. MissionInfo.OnClick later saves the content and lowers the counter when the
 * mission is claimed.
 */
using UnityEngine;
using System;

public class MisionManage : MonoBehaviour
{
  public GameObject _misson;
  public Transform _Grid;
  /// <summary>
  /// Mirrors GameConstan.getNumberMission and is refreshed on enable and after each rebuild.
  /// </summary>
  public static int _numberMisionDone;
  MissionInfo _info;
  private string path = string.Empty;

  public static int[] numberMission;

  // The upgrade ranks the shops save; restaurant 3's are restaurant 2's keys ending in 2.
  static readonly string[] upgrades1 = { "Pan1", "Pan2", "Disk1", "Disk2", "MeatUp", "SausageUp", "HotdogUp", "BurgerUp", "TomatoUp", "CokeUp", "FriedUp", "MachineUp", "LettuceUp", "CheeseUp", "SodaUp", "ChetkupUp" };
  static readonly string[] upgrades2 = { "Pan1Up", "Pan2Up", "Disk1Up", "Disk2Up", "BurritoUp", "TacoUp", "Cheese2Up", "Meat2Up", "SaladUp", "GuacaoleUp", "ChilliUp", "YorgurtUp", "Soda2Up", "MachineNachoUp", "NachoUp" };

  void OnEnable()
  {
    SoundManager.instance.SoundButtonClick();
    // Estimated time lets the 0.3 s pop-in run even when the time scale is 0.
    LeanTween.scale(this.gameObject, Vector3.one, 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack);
    _numberMisionDone = GameConstan.getNumberMission();
    LoadInfoMission();
  }

  public void LoadInfoMission()
  {
    if (_Grid.transform.childCount >= 1)
    {
      foreach (Transform child in _Grid.transform)
      {
        Destroy(child.gameObject);
        Debug.Log("da ton tai roi -------------");
      }
    }

    foreach (MISSION _mis in CookingDataManager.Data.MISSION)
    {
      GameObject _row = Instantiate(_misson);
      _row.transform.SetParent(_Grid);
      _row.transform.localScale = Vector3.one;
      _info = _row.GetComponent<MissionInfo>();
      _info.txtMissionName.text = _mis.NAME;
      _info.txtMissionContent.text = _mis.CONTENT;
      _info.txtCoins.text = _mis.COINS_REWARD;
      _info.txtXP.text = _mis.GEMS_REWARDS;
      // Writes the progress back into the shared mission data, which LoadData.GetCurResult reads
      // later.
      _mis.CUR_RESULT = CurrentResult(_mis).ToString();
      //when missions finish
      if (Convert.ToInt32(_mis.CUR_RESULT) >= Convert.ToInt32(_mis.FINISH_RESULT))
      {
        // A claimed mission, with IS_FINISH 1 or a saved content key, shows complete. Otherwise
        // the claim button shows, and the name key makes the counter go up only once.
        if (Convert.ToInt32(_mis.IS_FINISH) == 1 || PlayerPrefs.HasKey(_mis.CONTENT))
        {
          //== 1
          showCompleteImage();
        }
        else if (PlayerPrefs.HasKey(_info.txtMissionName.text))
        {
          //== 0 and in prefabs 
          showClaimBtn();
        }
        else
        {
          //== 0 and not in prefabs
          showClaimBtn();
          GameConstan.saveSomeThing(_info.txtMissionName.text);
          GameConstan.addNumberMission(1);
        }
      }
    }
    // Re-read so the count includes any missions counted in the loop above.
    _numberMisionDone = GameConstan.getNumberMission();
    Debug.Log("show mission number done " + _numberMisionDone);
  }

  /// <summary>
  /// What the saved game holds toward a mission, by its name: levels with 3 stars, upgrades bought
  /// (ranks above 1), games won, restaurant 2 opened, or else levels finished (the opened level
  /// less one).
  /// </summary>
  static int CurrentResult(MISSION mission)
  {
    // With Levels = 31, finished is 30, so "Second Restaurant" returns 1.
    int finished = PlayerPrefs.GetInt("Levels", 1) - 1;
    int count = 0;
    switch (mission.NAME)
    {
      case "Star Cook":
        // Counts levels 1 to 90 that have exactly 3 stars; missing keys read as 0.
        for (int level = 1; level <= 90; level++)
          if (PlayerPrefs.GetInt("numberStar" + level) == 3)
            count++;
        return count;
      case "Upgrader":
        // Ranks default to 1, so an unbought item adds 0. Pan1 at rank 3 adds 2. Restaurant 2 keys
        // also add their "2" key, so NachoUp 2 and NachoUp2 3 add 1 + 2 = 3.
        foreach (string key in upgrades1)
          count += PlayerPrefs.GetInt(key, 1) - 1;
        foreach (string key in upgrades2)
          count += PlayerPrefs.GetInt(key, 1) - 1 + PlayerPrefs.GetInt(key + "2", 1) - 1;
        return count;
      case "Busy Kitchen":
        // Reads 0 if no win count has been saved.
        return PlayerPrefs.GetInt("IndextGameWin");
      case "Second Restaurant":
        return finished >= 30 ? 1 : 0;
      // Any other mission name counts finished levels.
      default:
        return finished;
    }
  }

  /// <summary>
  /// Both helpers act on _info, the row built most recently.
  /// </summary>
  public void showClaimBtn()
  {
    _info.btnClaim_Off.gameObject.SetActive(false);
    _info.btnClaim_On.gameObject.SetActive(true);
  }
  public void showCompleteImage()
  {
    _info.btnClaim_Off.gameObject.SetActive(false);
    _info.btnClaim_On.gameObject.SetActive(false);
    _info.imgComplete.gameObject.SetActive(true);
  }
}
