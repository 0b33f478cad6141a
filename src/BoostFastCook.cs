/*
 * Drives the fast-cook boost slot the same way as the double-coin slot, with a different
 * PlayerPrefs key, tutorial name and count. The key "startBoost3" decides between the lock and the
 * icon. The count from GameConstan picks the buy button or the label. ClickUsed toggles
 * GameConstan.fastCooking, which TimeCooking2 reads when it enables to pick the clock3 skin and
 * reads again at each stage end to hide its fastCook object. A pending "TutorialBoost3" tutorial
 * passes 4 to AddNumberFastCook and plays the opening animation, which sets TutorialMap to step 7.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BoostFastCook : MonoBehaviour
{
	public Image imageLock;
	public Image itemBoost;
	public Text numberText;
	[SerializeField]
	private GameObject btnBuyBoost, UsedBoost, popUpBuyBoost;
	public bool isUsed;
	public static BoostFastCook instance;
	private int numberBoost;

	void OnEnable() {
		if(!PlayerPrefs.HasKey("startBoost3")) {
			imageLock.gameObject.SetActive(true);
			itemBoost.gameObject.SetActive(false);
		} else {
			imageLock.gameObject.SetActive(false);
			itemBoost.gameObject.SetActive(true);
			// The dimmed icon means the boost is off until the player taps it.
			itemBoost.color = new Color(1, 1, 1, 0.4f);
			if(TutorialController.HasTutorial("TutorialBoost3")) {
				GameConstan.AddNumberFastCook(4);
				GameConstan.saveSomeThing("TutorialBoost3");
				itemBoost.color = new Color(1, 1, 1, 1f);
				StartCoroutine(AnimationOpen());
            }
			// Read after the tutorial grant so that the displayed count is current.
			numberBoost = GameConstan.GetNumberFastCook();
			if(numberBoost == 0){
				btnBuyBoost.SetActive(true);
				UsedBoost.SetActive(false);
			}else{
				btnBuyBoost.SetActive(false);
				UsedBoost.SetActive(true);
				if(numberBoost == 4) {
					numberText.text = "x3";
				} else {
					numberText.text = "x"+ numberBoost;
				}
			}
		}
		// Each enable turns the boost off again, so fast cooking must be re-selected every time
		// this panel appears.
		instance = this;
		isUsed = false;
		GameConstan.fastCooking = false;
	}

	/// <summary>
	/// Called by BuyBoost after a purchase. It updates the buttons and label only, not the
	/// selection state.
	/// </summary>
	public void Refresh() {
		numberBoost = GameConstan.GetNumberFastCook();
		if(numberBoost == 0){
			btnBuyBoost.SetActive(true);
			UsedBoost.SetActive(false);
		}else{
			btnBuyBoost.SetActive(false);
			UsedBoost.SetActive(true);
			numberText.text = "x"+ numberBoost;
		}
	}

	public void ClickUsed() {
		SoundManager.instance.SoundButtonClick();
		// Nothing is toggled while the cached count is 0.
		if(numberBoost == 0) {
			return;
		}
		isUsed = !isUsed;
		if(isUsed){
			itemBoost.color = new Color(1, 1, 1, 1f);
			GameConstan.fastCooking = true;
		}else{
			itemBoost.color = new Color(1, 1, 1, 0.4f);
			GameConstan.fastCooking = false;
		}
	}

	public void ClickBuy() {
		SoundManager.instance.SoundButtonClick();
		popUpBuyBoost.SetActive(true);
	}

	private IEnumerator AnimationOpen() {
		// After a 0.8 s delay, the slot scales up with easeInBack and then back to one with
		// easeOutBack, 0.3 s each.
		yield return new WaitForSeconds(0.8f);
		LeanTween.scale(gameObject,new Vector3(1.2f, 1.1f, 1F), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(
			()=>{
				LeanTween.scale(gameObject,Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
			}
			);
		// The star effect ends up as a child centred on this slot, regardless of the spawn
		// position given here.
		GameObject starUpgrade = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
		starUpgrade.transform.parent = transform;
		starUpgrade.transform.localScale = Vector3.one;
		starUpgrade.transform.localPosition = Vector3.zero;
		starUpgrade.SetActive(true);
		TutorialMap.instance.SetStep (7);
	}
}
