using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
	static List<(FieldInfo field, object value)> launch;

	/// <summary>
	/// The game's static values as a fresh launch has them: taken the first time, put back on every
	/// later start, so no test sees what an earlier one left (arrays are copied).
	/// </summary>
	static void Relaunch () {
		if (launch == null)
			launch = typeof (GameManage).Assembly.GetTypes ().Where (t => !t.IsGenericTypeDefinition)
				.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where (f => !f.IsLiteral && !f.IsInitOnly)
				.Select (f => (f, f.GetValue (null) is System.Array a ? a.Clone () : f.GetValue (null))).ToList ();
		foreach (var (field, value) in launch)
			field.SetValue (null, value is System.Array a ? a.Clone () : value);
	}

	public static void Start () {
		Relaunch ();
		PlayerPrefs.FilePath = Path.Combine (Path.GetTempPath (), "game-tests", "PlayerPrefs.txt");
		Host.Reset ();
		PlayerPrefs.DeleteAll ();
		Scenes.Register ();
		SceneManager.LoadScene (1);
		Host.Run (0.1f, Program.Step);
	}

	/// <summary>
	/// From the menu to a level through the map, with restaurant 2 and 3's tutorials and the given
	/// others already seen.
	/// </summary>
	public static GameManage Play (int level, params string[] seen) {
		Start ();
		UnityEngine.Random.InitState (3);
		PlayerPrefs.SetInt ("Levels", level);
		foreach (string tutorial in new[] { "TutorialRes2Day1", "TutorialRes2Day2", "TutorialRes3Day1", "TutorialRes3Day2" }.Concat (seen))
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
