// The start: a console program that does Unity's part. It registers the scenes and prefabs the
// scripts expect (Scenes.cs), starts at the menu, runs frames at a fixed step and reads one
// command a line from stdin:
//   scene N | tap PATH | drag PATH X Y | wait SECONDS | show PATH | list PATH (/ for the roots)
//   prefs KEY | setpref KEY INT (as a saved game would hold it; not a key only a purchase writes)
//   seed N (repeatable draws) | inspect PATH Component (its public fields)
//   call PATH Component.Method [args] (not on a billing listener: only billing answers those)
//   notifications | mixer PATH PARAM | # comment
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
	public const float Step = 0.05f;

	// Saved values that only a paid purchase writes; setpref leaves them to billing.
	static readonly string[] PurchaseKeys = { "buyAnyThing", "is_buy_starter_pack", "is_buy_life" };

	public static void Main (string[] args) {
		Scenes.Register ();
		SceneManager.LoadScene (1);
		Host.Step (Step);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#"))
				continue;
			Console.WriteLine ("> " + line);
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		PlayerPrefs.Save ();
	}

	public static void Run (string line) {
		string[] p = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (p [0]) {
		case "scene":
			SceneManager.LoadScene (int.Parse (p [1]));
			Host.Step (Step);
			break;
		case "tap":
			Host.Tap (Find (p [1]));
			Host.Step (Step);
			break;
		case "drag":
			Host.Drag (Find (p [1]), new Vector3 (float.Parse (p [2]), float.Parse (p [3]), 0));
			Host.Step (Step);
			break;
		case "wait":
			Host.Run (float.Parse (p [1]), Step);
			break;
		case "show":
			Console.WriteLine (Describe (Find (p [1])));
			break;
		case "list":
			if (p [1] == "/")
				foreach (GameObject root in Host.LiveRoots)
					Console.WriteLine ("  " + Describe (root));
			else
				foreach (Transform child in Find (p [1]).transform)
					Console.WriteLine ("  " + Describe (child.gameObject));
			break;
		case "inspect":
			Component target = Find (p [1]).GetComponents<Component> ().First (x => x.GetType ().Name == p [2]);
			foreach (FieldInfo f in target.GetType ().GetFields ()) {
				object v = f.GetValue (target);
				Console.WriteLine ("  " + f.Name + " = " + (v is Array a ? string.Join (",", a.Cast<object> ()) : v));
			}
			break;
		case "seed":
			UnityEngine.Random.InitState (int.Parse (p [1]));
			break;
		case "setpref":
			if (PurchaseKeys.Contains (p [1]))
				Console.WriteLine ("refused: " + p [1] + " is written only by a paid purchase");
			else
				PlayerPrefs.SetInt (p [1], int.Parse (p [2]));
			break;
		case "prefs":
			Console.WriteLine (p [1] + " = " + (PlayerPrefs.HasKey (p [1]) ? Pref (p [1]) : "(none)"));
			break;
		case "call":
			string[] m = p [2].Split ('.');
			Component c = Find (p [1]).GetComponents<Component> ().First (x => x.GetType ().Name == m [0]);
			if (c is UnityEngine.Purchasing.IStoreListener) {
				Console.WriteLine ("refused: " + m [0] + " is a billing listener; only billing answers it");
				break;
			}
			MethodInfo method = c.GetType ().GetMethod (m [1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			object[] arg = method.GetParameters ().Select ((x, i) => Convert.ChangeType (p [3 + i], x.ParameterType)).ToArray ();
			object result = method.Invoke (c, arg);
			if (result != null)
				Console.WriteLine (result);
			Host.Step (Step);
			break;
		case "notifications":
			foreach (var n in Assets.SimpleAndroidNotifications.NotificationManager.Scheduled)
				Console.WriteLine ("  #" + n.Id + " in " + n.Delay.TotalMinutes + " min: " + n.Title + " / " + n.Message);
			break;
		case "mixer":
			foreach (MonoBehaviour script in Find (p [1]).GetComponents<MonoBehaviour> ())
				foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
					if (f.GetValue (script) is AudioMixer mixer)
						Console.WriteLine (p [2] + " = " + (mixer.GetFloat (p [2], out float value) ? value.ToString () : "(none)"));
			break;
		default:
			Console.WriteLine ("unknown command: " + p [0]);
			break;
		}
	}

	// PATH may pick one of same-named children by its index: "Canvas/Grid/Row(Clone)#1/Claim".
	static GameObject Find (string path) {
		int hash = path.IndexOf ('#');
		GameObject go = hash < 0 ? Host.FindLive (path) : Nth (path.Substring (0, hash), path.Substring (hash + 1));
		if (go == null)
			throw new ArgumentException ("no object " + path);
		return go;
	}

	static GameObject Nth (string head, string tail) {
		int cut = head.LastIndexOf ('/'), slash = tail.IndexOf ('/');
		string name = head.Substring (cut + 1);
		Transform row = Find (head.Substring (0, cut)).transform.Cast<Transform> ().Where (t => t.name == name)
			.ElementAtOrDefault (int.Parse (slash < 0 ? tail : tail.Substring (0, slash)));
		Transform found = row == null || slash < 0 ? row : row.Find (tail.Substring (slash + 1));
		return found == null ? null : found.gameObject;
	}

	static string Pref (string key) {
		string s = PlayerPrefs.GetString (key, null);
		if (!string.IsNullOrEmpty (s))
			return s.Length > 60 ? s.Substring (0, 60) + "..." : s;
		int number = PlayerPrefs.GetInt (key, int.MinValue);
		return number != int.MinValue ? number.ToString () : PlayerPrefs.GetFloat (key).ToString ();
	}

	/// <summary>One line: name, active state, and what its Text, Image and Button show.</summary>
	public static string Describe (GameObject go) {
		string s = go.name + (go.activeInHierarchy ? " [active]" : go.activeSelf ? " [hidden by parent]" : " [inactive]")
			+ " at " + go.transform.localPosition.x.ToString ("0") + "," + go.transform.localPosition.y.ToString ("0");
		Text text = go.GetComponent<Text> ();
		if (text != null)
			s += " text=\"" + text.text + "\"";
		Image image = go.GetComponent<Image> ();
		if (image != null)
			s += " sprite=" + (image.sprite != null ? image.sprite.name : "none") + (image.fillAmount < 1 ? " fill=" + image.fillAmount.ToString ("0.00") : "") + (image.enabled ? "" : " (image off)");
		return s;
	}
}
