using System.Collections.Generic;
using UnityEngine;
using System;

public class MisionManage : MonoBehaviour
{
  public GameObject _misson;
  public Transform _Grid;
  public static int _numberMisionDone;
  MissionInfo _info;
  private string path = string.Empty;

  public static int[] numberMission;

  void OnEnable()
  {
    SoundManager.instance.SoundButtonClick();
    LeanTween.scale(this.gameObject, Vector3.one, 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeOutBack);
    _numberMisionDone = GameConstan.getNumberMission();
    LoadInfoMission();
  }

  public void LoadInfoMission()
  {
    // Clears the rows from the last opening so that each mission appears only once.
    if (_Grid.transform.childCount >= 1)
    {
      foreach (Transform child in _Grid.transform)
      {
        Destroy(child.gameObject);
        Debug.Log("da ton tai roi -------------");
      }
    }

    List<MISSION> _listMis = CookingDataManager.Data.MISSION;
    // Builds one row per mission, and _info points to the current row for the show methods.
    foreach (MISSION _mis in _listMis)
    {
      GameObject _obj = Instantiate(_misson) as GameObject;
      _obj.transform.SetParent(_Grid);
      _obj.transform.localScale = Vector3.one;
      _info = _obj.GetComponent<MissionInfo>();
      _info.txtMissionName.text = _mis.NAME;
      _info.txtMissionContent.text = _mis.CONTENT;
      _info.txtCoins.text = _mis.COINS_REWARD;
      _info.txtXP.text = _mis.GEMS_REWARDS;
      //when missions finish
      if (Convert.ToInt32(_mis.CUR_RESULT) >= Convert.ToInt32(_mis.FINISH_RESULT))
      {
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
          GameConstan.isSaveSomeThing(_info.txtMissionName.text);
          GameConstan.setNumberMission(1);
        }
      }
    }
    _numberMisionDone = GameConstan.getNumberMission();
    Debug.Log("show mission number done " + _numberMisionDone);
  }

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
