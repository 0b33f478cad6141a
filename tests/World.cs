using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does: fresh saved data in a temp file, the scenes registered,
/// the menu loaded; then taps and waits by object path.
/// </summary>
public static class World
{
	public static void Start () {
		PlayerPrefs.FilePath = Path.Combine (Path.GetTempPath (), "game-tests", "PlayerPrefs.txt");
		Host.Reset ();
		PlayerPrefs.DeleteAll ();
		Scenes.Register ();
		SceneManager.LoadScene (1);
		Host.Run (0.1f, Program.Step);
	}

	/// <summary>From the menu to a level through the map, with its tutorial already seen.</summary>
	public static GameManage Play (int level, int seed = 3) {
		Start ();
		UnityEngine.Random.InitState (seed);
		PlayerPrefs.SetInt ("Levels", level);
		foreach (string tutorial in new[] { "TutorialRes2Day1", "TutorialRes2Day2", "TutorialRes3Day1", "TutorialRes3Day2", "TutorialDay1" })
			PlayerPrefs.SetInt (tutorial, 1);
		Run ("tap Canvas/StartGame", "wait 4", "tap Canvas/Map/Grid/Level" + level, "wait 1", "tap Canvas/LevelScreen/Play", "wait 4");
		return GameManage.instance;
	}

	public static void Run (params string[] commands) {
		foreach (string command in commands)
			Program.Run (command);
	}

	public static GameObject Find (string path) {
		return Host.FindLive (path);
	}

	public static string Text (string path) {
		return Find (path).GetComponent<UnityEngine.UI.Text> ().text;
	}
}
