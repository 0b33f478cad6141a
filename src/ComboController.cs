/*
 * Shows a combo popup and pays coins for it after 2.5 seconds. Start sets the coin amount from the
 * combo count, fills both texts, runs the pop, hold and shrink tweens, and starts a coroutine that
 * adds the coins, refreshes the top bar and destroys the popup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ComboController : MonoBehaviour
{
  public Text textCoin;

  public Text textCombo;

  public int numberCombo;

  public int numberCoins;

  public GameObject conbo;

  private void Start()
  {
    this.textCombo.text = "+" + this.numberCombo;
    // Combos of 3, 4 and 5 pay 10, 12 and 14 coins; any other count keeps the numberCoins value
    // set on the component.
    if (this.numberCombo == 3)
      this.numberCoins = 10;
    else if (this.numberCombo == 4)
      this.numberCoins = 12;
    else if (this.numberCombo == 5)
      this.numberCoins = 14;
    this.textCoin.text = "+" + this.numberCoins + "Coins";
    LeanTween.scale(this.conbo, new Vector3(1.3f, 1.3f, 1f), 0.25f).setOnComplete(() =>
    {
      LeanTween.scale(this.conbo, new Vector3(1.3f, 1.3f, 1f), 2f).setOnComplete(() => LeanTween.scale(this.conbo, Vector3.zero, 5f));
      LeanTween.moveLocalY(this.textCoin.gameObject, 400f, 0.5f).setEase(LeanTweenType.easeOutBack);
    });
    this.StartCoroutine(this.DestroyObject());
  }

  private IEnumerator DestroyObject()
  {
    // The coins are credited here, before the five-second shrink tween has finished, and the
    // object is then destroyed.
    yield return new WaitForSeconds(2.5f);
    GameSetting.Current_Coins += this.numberCoins;
    TopBar.instance.updateProgressCoin();
    UnityEngine.Object.Destroy(this.gameObject);
  }
}
