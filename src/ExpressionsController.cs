/*
 * Shows a customer reaction with a random face sprite, then animates and removes it. Awake picks
 * one of three sprites. Start scales the object with iTween, clears the coin text and schedules
 * its destruction after three seconds. When the scale finishes, iTween calls moveUp by name.
 * CaculatorCoins adds expressions to coins and XP and, for some isFinish values, fills the top bar
 * stars whose thresholds the award crosses and updates the coin bar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ExpressionsController : MonoBehaviour
{
  public Image ExpressImage;

  public Sprite sprite1;

  public Sprite sprite2;

  public Sprite sprite3;

  public Text numberCoinText;

  public Image coinImage;

  private float moveUpto;

  /// <summary>
  /// Amount added to both Current_Coins and Current_XP by CaculatorCoins.
  /// </summary>
  public int expressions;

  private void Awake()
  {
    // The int overload of Random.Range excludes the max, so face is 1 to 3 and one sprite is always
    // set.
    int face = UnityEngine.Random.Range(1, 4);
    if (face == 1)
      this.ExpressImage.sprite = this.sprite1;
    if (face == 2)
      this.ExpressImage.sprite = this.sprite2;
    if (face != 3)
      return;
    this.ExpressImage.sprite = this.sprite3;
  }

  private void Start()
  {
    // The "onComplete" value is a method name that iTween sends to this object, so renaming moveUp
    // breaks the chain without any compiler error.
    iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0.9f), "speed", 1, "easetype", "easeOutElastic", "onComplete", "moveUp"));
    this.moveUpto = this.gameObject.transform.localPosition.y - 100f;
    this.numberCoinText.text = string.Empty;
    // The three-second destroy cuts short the four-second rise that starts in moveUp once the
    // scale finishes.
    UnityEngine.Object.Destroy(this.gameObject, 3f);
  }

  private void moveUp()
  {
    // Tweens toward a fixed local Y of 500, not to a distance above the current position.
    LeanTween.moveLocalY(this.gameObject, 500f, 4f);
  }

  private void disableExpressions()
  {
    this.ExpressImage.enabled = false;
  }

  /// <summary>
  /// Only the first group of isFinish values updates the star and coin bar display. The second
  /// group changes the totals alone, and any other value changes nothing.
  /// </summary>
  private void CaculatorCoins()
  {
    switch (GameSetting.isFinish)
    {
      case 1:
      case 2:
      case 5:
      case 6:
      case 7:
      case 8:
      case 9:
      case 11:
        // Keeping the total from before the award lets each star check detect a threshold crossing
        // exactly once.
        int coinsBefore = GameSetting.Current_Coins;
        GameSetting.Current_Coins += this.expressions;
        GameSetting.Current_XP += this.expressions;
        // Each star whose threshold this award crosses is filled, once. With STAR1=100, STAR2=200
        // and STAR3=300, going from 90 to 210 fills stars 1 and 2; going from 110 to 150 fills none.
        if (coinsBefore < GameSetting.STAR1 && GameSetting.Current_Coins >= GameSetting.STAR1)
        {
          TopBar.instance.imgStar1.sprite = Resources.Load<Sprite>("StarFull");
          iTween.ShakeRotation(TopBar.instance.imgStar1.gameObject, iTween.Hash("z", 25, "time", 0.75f));
          iTween.ScaleFrom(TopBar.instance.imgStar1.gameObject, iTween.Hash("scale", Vector3.one * 1.75f, "delay", 0.75f, "time", 0.5f));
          // The particle is parented to the star and placed at its local origin, so it plays on
          // top of the star it fills.
          GameObject particle = UnityEngine.Object.Instantiate(Resources.Load("StarPartical") as GameObject);
          particle.transform.SetParent(TopBar.instance.imgStar1.transform);
          particle.transform.localScale = Vector3.one;
          particle.transform.localPosition = Vector3.zero;
        }
        if (coinsBefore < GameSetting.STAR2 && GameSetting.Current_Coins >= GameSetting.STAR2)
        {
          TopBar.instance.imgStar2.sprite = Resources.Load<Sprite>("StarFull");
          iTween.ShakeRotation(TopBar.instance.imgStar2.gameObject, iTween.Hash("z", 25, "time", 0.75f));
          iTween.ScaleFrom(TopBar.instance.imgStar2.gameObject, iTween.Hash("scale", Vector3.one * 1.75f, "delay", 0.75f, "time", 0.5f));
          GameObject particle = UnityEngine.Object.Instantiate(Resources.Load("StarPartical") as GameObject);
          particle.transform.SetParent(TopBar.instance.imgStar2.transform);
          particle.transform.localScale = Vector3.one;
          particle.transform.localPosition = Vector3.zero;
        }
        if (coinsBefore < GameSetting.STAR3 && GameSetting.Current_Coins >= GameSetting.STAR3)
        {
          TopBar.instance.imgStar3.sprite = Resources.Load<Sprite>("StarFull");
          iTween.ShakeRotation(TopBar.instance.imgStar3.gameObject, iTween.Hash("z", 25, "time", 0.75f));
          iTween.ScaleFrom(TopBar.instance.imgStar3.gameObject, iTween.Hash("scale", Vector3.one * 1.75f, "delay", 0.75f, "time", 0.5f));
          GameObject particle = UnityEngine.Object.Instantiate(Resources.Load("StarPartical") as GameObject);
          particle.transform.SetParent(TopBar.instance.imgStar3.transform);
          particle.transform.localScale = Vector3.one;
          particle.transform.localPosition = Vector3.zero;
        }
        // The text divides by STAR1 while the bar fill below divides by STAR3. For example, 150
        // coins with STAR1=100 and STAR3=300 reads "150/100" beside a half-filled bar.
        TopBar.instance.txtCoins.text = GameSetting.Current_Coins.ToString() + "/" + GameSetting.STAR1;
        TopBar.instance.imgCoin.fillAmount = (float) GameSetting.Current_Coins / (float) GameSetting.STAR3;
        break;
      case 3:
      case 4:
      case 10:
      case 12:
      case 13:
      case 14:
      case 15:
        // These levels add coins and XP without touching any top bar display.
        GameSetting.Current_XP += this.expressions;
        GameSetting.Current_Coins += this.expressions;
        break;
    }
  }
}
