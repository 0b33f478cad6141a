/*
 * Handles a collectable coin that pays out its bonus either when tapped or by itself five seconds
 * after being enabled. OnPointerDown and ClickCoin follow the same steps. They spawn a star effect
 * aimed at Topbar, hide the coin, clear checkCus on the ListOrder at index id, cancel the pending
 * timeout and call AddCoinTopbar. DestroyCoins is the timeout path and awards the bonus in the
 * same way, but plays no cash sound. In tutorial mode no timeout is scheduled, so the coin waits
 * for a tap.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CoinsEffect : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
  public int id;

  public int bonus;

  public GameObject StarEffect;

  public GameObject Topbar;

  public GameObject spawnpoint;

  protected GameManage _manage;

  private Vector3 _newpos;

  /// <summary>
  /// Looks up GameManage once and caches it, so later calls reuse the reference unless the cached
  /// object is destroyed.
  /// </summary>
  protected GameManage Manage
  {
    get
    {
      if (this._manage == null)
        this._manage = Object.FindObjectOfType<GameManage>();
      return this._manage;
    }
  }

  private void OnEnable()
  {
    this._newpos = this.transform.localPosition;
    if (TutorialController.isTutorial)
      return;
    // Invoke calls DestroyCoins by name, so renaming that method silently stops the timeout
    // payout.
    this.Invoke("DestroyCoins", 5f);
  }

  /// <summary>
  /// A tap during the tutorial also moves the tutorial to step 6 before the normal collection runs.
  /// </summary>
  public void OnPointerDown(PointerEventData eventData)
  {
    if (TutorialController.isTutorial)
      TutorialController.instance.SetStep(6);
    Debug.LogWarning("ONPOINTERDOWN FOR COIN");
    Vector3 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    GameObject effect = Object.Instantiate(this.StarEffect, new Vector3(tapPoint.x, tapPoint.y, 0.0f), Quaternion.identity);
    effect.transform.SetParent(this.Manage.transform);
    effect.transform.position = this.transform.position;
    effect.transform.localScale = Vector3.one;
    effect.transform.GetChild(0).GetComponent<StarEffect>()._target = this.Topbar;
    this.gameObject.SetActive(false);
    // id must be a valid index into Manage.ListOrders, or this line throws after the coin has
    // already been hidden.
    this.Manage.ListOrders[this.id].GetComponent<ListOrder>().checkCus = false;
    SoundManager.instance.Sound_cash();
    // Cancels the pending DestroyCoins, which would otherwise award the bonus a second time.
    this.CancelInvoke();
    this.AddCoinTopbar();
  }

  public void ClickCoin(Vector3 vec)
  {
    Debug.LogWarning("CLICK COIN");
    GameObject effect = Object.Instantiate(this.StarEffect, new Vector3(vec.x, vec.y, 0.0f), Quaternion.identity);
    effect.transform.SetParent(this.Manage.transform);
    effect.transform.position = this.transform.position;
    effect.transform.localScale = Vector3.one;
    effect.transform.GetChild(0).GetComponent<StarEffect>()._target = this.Topbar;
    this.gameObject.SetActive(false);
    this.Manage.ListOrders[this.id].GetComponent<ListOrder>().checkCus = false;
    SoundManager.instance.Sound_cash();
    this.CancelInvoke();
    this.AddCoinTopbar();
  }

  /// <summary>
  /// Runs from the five-second Invoke; the bonus is awarded even though the player never tapped.
  /// </summary>
  public void DestroyCoins()
  {
    GameObject effect = Object.Instantiate(this.StarEffect);
    effect.transform.SetParent(this.Manage.transform);
    effect.transform.position = this.transform.position;
    effect.transform.localScale = Vector3.one;
    effect.transform.GetChild(0).GetComponent<StarEffect>()._target = this.Topbar;
    this.AddCoinTopbar();
    this.gameObject.SetActive(false);
    this.Manage.ListOrders[this.id].GetComponent<ListOrder>().checkCus = false;
    this.CancelInvoke();
  }

  /// <summary>
  /// Spawns a "+bonus" label at the coin's local position under the same parent, then adds the
  /// bonus to Current_Coins and updates the top bar.
  /// </summary>
  private void AddCoinTopbar()
  {
    GameObject bonusLabel = Object.Instantiate(Resources.Load("Prefab/Bonus"), Vector3.one, Quaternion.identity) as GameObject;
    bonusLabel.transform.SetParent(this.transform.parent);
    bonusLabel.transform.localScale = Vector3.one;
    bonusLabel.transform.localPosition = this.transform.localPosition;
    bonusLabel.GetComponent<BonusController>().textCoin.text = "+" + this.bonus;
    bonusLabel.SetActive(true);
    // Both listed groups add the bonus and refresh the coin and XP bars. Any isFinish value not
    // listed, such as 0 or 16, shows the label but adds nothing.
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
        GameSetting.Current_Coins += this.bonus;
        TopBar.instance.updateProgressCoin();
        TopBar.instance.updateProcessXP(this.bonus);
        break;
      case 3:
      case 4:
      case 10:
      case 12:
      case 13:
      case 14:
      case 15:
        GameSetting.Current_Coins += this.bonus;
        TopBar.instance.updateProgressCoin();
        TopBar.instance.updateProcessXP(this.bonus);
        break;
    }
  }
}
