/*
 * Shows an ingredient tutorial once at specific levels and records its dismissal in PlayerPrefs.
 * Start shows at most one panel, chosen from the level when the scene starts, and only if its key
 * is missing. Dismiss hides that panel and writes the key, so it never shows again.
 */
using UnityEngine;

public class NewTutorials : MonoBehaviour {

	public GameObject tortelliniTutorial, ketchupTutorial, oliveTutorial;
	/// <summary>
	/// Cached in Start so Dismiss acts on the level the tutorial was shown for, even if Num_Levels
	/// changes later.
	/// </summary>
	int _currentLevel;

	// Use this for initialization
	void Start () {
		_currentLevel = GameSetting.Num_Levels;
		// Only the first matching branch runs. The three panels are reused for levels 75, 77 and
		// the red peppers level, each with its own PlayerPrefs key.
		if(_currentLevel == 33 && !PlayerPrefs.HasKey("TutorialTort"))
			tortelliniTutorial.SetActive(true);
		else if(_currentLevel == 35 && !PlayerPrefs.HasKey("TutorialKet"))
			ketchupTutorial.SetActive(true);
		else if(_currentLevel == GameConstan.olivesAllowedLevel && !PlayerPrefs.HasKey("TutorialOlive"))
			oliveTutorial.SetActive(true);
		else if(_currentLevel == 75 && !PlayerPrefs.HasKey("TutorialFriedRice"))
			tortelliniTutorial.SetActive(true);
		else if(_currentLevel == 77 && !PlayerPrefs.HasKey("TutorialSoyaSauce"))
			ketchupTutorial.SetActive(true);
		else if(_currentLevel == GameConstan.redPeppersAllowedLevel && !PlayerPrefs.HasKey("TutorialRedPeppers"))
			oliveTutorial.SetActive(true);

	}

	public void Dismiss () {
		// The case labels require olivesAllowedLevel and redPeppersAllowedLevel to be compile-time
		// constants that differ from each other and from 33, 35, 75 and 77. On any other level
		// Dismiss does nothing.
		switch(_currentLevel)
		{
		case 33:
			tortelliniTutorial.SetActive(false);
			PlayerPrefs.SetInt("TutorialTort", 1);
			break;
		case 35:
			ketchupTutorial.SetActive(false);
			PlayerPrefs.SetInt("TutorialKet", 1);
			break;
		case GameConstan.olivesAllowedLevel:
			oliveTutorial.SetActive(false);
			PlayerPrefs.SetInt("TutorialOlive", 1);
			break;
		case 75:
			tortelliniTutorial.SetActive(false);
			PlayerPrefs.SetInt("TutorialFriedRice", 1);
			break;
		case 77:
			ketchupTutorial.SetActive(false);
			PlayerPrefs.SetInt("TutorialSoyaSauce", 1);
			break;
		case GameConstan.redPeppersAllowedLevel:
			oliveTutorial.SetActive(false);
			PlayerPrefs.SetInt("TutorialRedPeppers", 1);
			break;
		}
	
	}
}
