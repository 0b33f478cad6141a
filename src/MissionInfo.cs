using UnityEngine;
using UnityEngine.UI;

public class MissionInfo : MonoBehaviour
{

  public Text txtMissionName, txtMissionContent, txtCoins, txtXP;
  public Image imgComplete;
  public Button btnClaim_On, btnClaim_Off;

  public void ClaimMission()
  {

  }

  public void OnClick()
  {
    Debug.Log("what's Name Missios :" + txtMissionContent.text + ":");
    // The mission content marks it claimed (LoadInfoMission then shows it complete); the name
    // marks it counted.
    GameConstan.saveSomeThing(txtMissionContent.text);
    btnClaim_On.gameObject.SetActive(false);
    imgComplete.gameObject.SetActive(true);

    // int.Parse throws if a reward text is not a plain integer.
    int _coin = int.Parse(txtCoins.text);
    int _gem = int.Parse(txtXP.text);

    GameConstan.AddGem(_gem);
    GameConstan.AddCoin(_coin);
    GameConstan.addNumberMission(-1);
    GameManage._isClaim = true;
  }
}
