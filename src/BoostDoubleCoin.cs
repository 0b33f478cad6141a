/*
 * Drives the double-coin boost slot. On enable it shows a lock when the PlayerPrefs key
 * "startBoost2" is absent. Otherwise it shows the boost icon and reads the count from GameConstan,
 * then shows either a buy button or a count label that can be toggled. ClickUsed flips
 * GameConstan.doubleCoin, ClickBuy opens the purchase popup, and BuyBoost calls Refresh through
 * the static instance after a purchase. While TutorialController.HasTutorial("TutorialBoost2") is
 * true, enabling passes 4 to AddNumberDoubleCoin and starts an opening animation that moves
 * TutorialMap to step 6.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BoostDoubleCoin : MonoBehaviour
{
	public Image imageLock;
	public Image itemBoost;
	public Text numberText;
	[SerializeField]
	private GameObject btnBuyBoost, UsedBoost, popUpBuyBoost;
	public bool isUsed;
	public static BoostDoubleCoin instance;
	private int numberBoost;

	void OnEnable() {
		if(!PlayerPrefs.HasKey("startBoost2")) {
			imageLock.gameObject.SetActive(true);
			itemBoost.gameObject.SetActive(false);
		} else {
			imageLock.gameObject.SetActive(false);
			itemBoost.gameObject.SetActive(true);
			// Alpha 0.4 marks the boost as not selected, and ClickUsed switches between this and
			// full alpha.
			itemBoost.color = new Color(1, 1, 1, 0.4f);
			if(TutorialController.HasTutorial("TutorialBoost2")) {
				GameConstan.AddNumberDoubleCoin(4);
				GameConstan.saveSomeThing("TutorialBoost2");
				itemBoost.color = new Color(1, 1, 1, 1f);
				StartCoroutine(AnimationOpen());
            }
			// The count is read after the tutorial grant, so the label and buttons already include
			// boosts that were just added.
			numberBoost = GameConstan.GetNumberDoubleCoin();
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
		// Every enable starts with the boost deselected and the shared flag cleared, whatever
		// count remains. It also republishes this object as the instance that BuyBoost refreshes.
		instance = this;
		isUsed = false;
		GameConstan.doubleCoin = false;
	}

	/// <summary>
	/// Re-reads the count and swaps between the buy button and the label, but leaves isUsed and the
	/// icon alpha as they are.
	/// </summary>
	public void Refresh() {
		numberBoost = GameConstan.GetNumberDoubleCoin();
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
		// numberBoost is the value cached by the last OnEnable or Refresh. With a cached 0, the
		// click only plays the sound.
		if(numberBoost == 0) {
			return;
		}
		isUsed = !isUsed;
		if(isUsed){
			itemBoost.color = new Color(1, 1, 1, 1f);
			GameConstan.doubleCoin = true;
		}else{
			itemBoost.color = new Color(1, 1, 1, 0.4f);
			GameConstan.doubleCoin = false;
		}
	}

	public void ClickBuy() {
		SoundManager.instance.SoundButtonClick();
		popUpBuyBoost.SetActive(true);
	}

	private IEnumerator AnimationOpen() {
		// Waits 0.8 s, then pulses the slot to (1.2, 1.1, 1) over 0.3 s and eases it back to
		// normal over another 0.3 s.
		yield return new WaitForSeconds(0.8f);
		LeanTween.scale(gameObject,new Vector3(1.2f, 1.1f, 1F), 0.3f).setEase(LeanTweenType.easeInBack).setOnComplete(
			()=>{
				LeanTween.scale(gameObject,Vector3.one, 0.3f).setEase(LeanTweenType.easeOutBack);
			}
			);
		// The spawn position is overwritten just below: the star is parented to this slot at its
		// local origin with unit scale.
		GameObject starUpgrade = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
		starUpgrade.transform.parent = transform;
		starUpgrade.transform.localScale = Vector3.one;
		starUpgrade.transform.localPosition = Vector3.zero;
		starUpgrade.SetActive(true);
		TutorialMap.instance.SetStep (6);
	}
}
