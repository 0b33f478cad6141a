using UnityEngine;

/// <summary>
/// Upgrade tutorial: LevelScreen starts it at level 5 until "TutorialUpgrade" is saved; while it
/// runs, Play is blocked and an unaffordable upgrade just closes its popup. This panel in the
/// upgrade shop shows only while it runs; the free pan upgrade (rank 2 of the round pan costs
/// nothing) finishes it and saves the key.
/// </summary>
public class TutorialUpgrade : MonoBehaviour {

	public static bool isTutorial;

	void OnEnable () {
		if (!isTutorial) {
			gameObject.SetActive (false);
		}
	}

	void Update () {
		if (isTutorial && GameSetting.Round_Pan_Num > 1) {
			FinishTutorial ();
		}
	}

	public void FinishTutorial () {
		isTutorial = false;
		PlayerPrefs.SetInt ("TutorialUpgrade", 1);
		gameObject.SetActive (false);
	}
}
