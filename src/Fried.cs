/*
 * Picks this image's sprite once, at start, by level band: level 71 and up uses restaurant 3's
 * nacho rank, 31 to 70 uses restaurant 2's nacho rank, and lower levels use the fried rank.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fried : MonoBehaviour
{
  public int index;
  private void OnEnable()
  {

  }

  void Start()
  {
    if (GameSetting.Num_Levels >= 71)
    {
      gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.NachoUp2 + "/nacho");
    }
    else if (GameSetting.Num_Levels >= 31)
    {
      gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.NachoUp + "/nacho");
    }
    else
    {
      gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.FriedUp + "/fried");
    }
  }
}
