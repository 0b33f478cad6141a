using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A level button on the map. LoadData sets its lock state and stars; a tap on an unlocked level
/// loads that level's settings and opens the level popup, or with no hearts left the heart popup,
/// which opens this level once a heart is earned.
/// </summary>
public class DragSelectLevel : MonoBehaviour, IPointerClickHandler {

	public int idLevel;
	public Image imageButton;
	public Image star;
	public bool unlock;
	public GameObject textUnlock;
	public GameObject textLock;
	public int numberStar;
	// The level popup (the object carrying LevelScreen).
	public GameObject levelScreen;
	// The heart popup (BuyHeart).
	public GameObject buyHeart;

	public void OnPointerClick (PointerEventData eventData) {
		AutoClickLevel ();
	}

	public void AutoClickLevel () {
		if (!unlock) {
			return;
		}
		SoundManager.instance.SoundButtonClick ();
		if (GameConstan.GetHeart () == 0) {
			GameConstan.whenNoheart = true;
			GameConstan.LevelUnlockWhenNoHeart = idLevel;
			buyHeart.SetActive (true);
			return;
		}
		GameSetting.Num_Levels = idLevel;
		LoadData.instance.LoadInfoGameplay (idLevel);
		LoadData.instance.LoadFood (idLevel);
		LoadData.instance.LoadTimeCharacterRandom (idLevel);
		LevelScreen.numberStar = numberStar;
		// Re-enabling makes LevelScreen show the new level if the popup was already open.
		levelScreen.SetActive (false);
		levelScreen.SetActive (true);
	}
}
