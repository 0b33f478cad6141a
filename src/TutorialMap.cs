using UnityEngine;

/// <summary>
/// Map tutorial: one panel per step (3 the Play button, 4 the upgrade button, 5 to 7 the boosts
/// as they unlock). The boost steps save "TutorialBoost1".."TutorialBoost3" once shown, so their
/// free uses are granted only once.
/// </summary>
public class TutorialMap : MonoBehaviour {

	public static TutorialMap instance;
	public GameObject[] steps;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Shows the panel of step and hides the others; a step without a panel only hides them.
	/// </summary>
	public void SetStep (int step) {
		for (int i = 0; i < steps.Length; i++) {
			steps [i].SetActive (i == step);
		}
		if (step >= 5 && step <= 7) {
			PlayerPrefs.SetInt ("TutorialBoost" + (step - 4), 1);
		}
	}

	public void Close () {
		for (int i = 0; i < steps.Length; i++) {
			steps [i].SetActive (false);
		}
	}
}
