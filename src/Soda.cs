/*
 * Below level 31, swaps in the soda sprite for upgrade rank 2 or higher on each enable.
 */
using UnityEngine;
using UnityEngine.UI;


public class Soda : MonoBehaviour
{
  private Image imageSoda;

  private void OnEnable()
  {
    imageSoda = gameObject.GetComponent<Image>();
    if (GameSetting.SodaUp > 1 && GameSetting.Num_Levels < 31)
    {
      imageSoda.sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.SodaUp + "/soda");
    }
  }

  void Start()
  {

  }
}
