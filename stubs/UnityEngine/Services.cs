// Stand-in for the Unity engine (UnityEngine) services: Time, Random, Debug, PlayerPrefs, Resources,
// JsonUtility, Application, Screen, Camera, Input and SceneManagement; not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine {

	public static class Time {
		internal static double timeD, unscaledTimeD;
		public static float time { get { return (float)timeD; } }
		public static float unscaledTime { get { return (float)unscaledTimeD; } }
		/// <summary>
		/// Unlike Unity, where this counts wall-clock seconds since startup, the stub returns the
		/// unscaled game time that the host adds up in Advance.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)unscaledTimeD; } }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		internal static void Advance (float dt) {
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			unscaledTimeD += dt;
			timeD += deltaTime;
		}
		internal static void Reset () { timeD = unscaledTimeD = 0; deltaTime = unscaledDeltaTime = 0; timeScale = 1f; frameCount = 0; }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static void InitState (int seed) { rng = new System.Random(seed); }
		/// <summary>
		/// NextDouble never reaches 1, so this gives values in [0, 1), while Unity's Random.value
		/// can also return 1.
		/// </summary>
		public static float value { get { return (float)rng.NextDouble(); } }
		// Max exclusive; a reversed range gives values in (max, min], an empty one gives min.
		public static int Range (int min, int max) { return min + (int)Math.Floor(rng.NextDouble() * (max - min)); }
		public static float Range (float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// The context object is dropped here; Unity uses it to point at the object in the editor.
		/// </summary>
		public static void Log (object message, Object context) { Log(message); }
		public static void LogWarning (object message) { Log("Warning: " + (message ?? "Null")); }
		public static void LogWarning (object message, Object context) { LogWarning(message); }
		public static void LogError (object message) { Log("Error: " + (message ?? "Null")); }
		public static void LogError (object message, Object context) { LogError(message); }
	}

	// Kept as tab-separated lines "key<TAB>i|f|s<TAB>value" (tabs, newlines and backslashes escaped).
	public static class PlayerPrefs {
		static Dictionary<string, object> data;
		static string filePath;
		static bool dirty;
		static PlayerPrefs () { AppDomain.CurrentDomain.ProcessExit += (s, e) => Flush(); }

		public static string FilePath {
			get { return filePath ?? (filePath = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")); }
			set { Flush(); filePath = value; data = null; }
		}
		static Dictionary<string, object> Data {
			get {
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath)) {
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						string k = Unescape(p[0]), v = Unescape(p[2]);
						if (p[1] == "i" && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) data[k] = i;
						else if (p[1] == "f" && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) data[k] = f;
						else if (p[1] == "s") data[k] = v;
					}
				return data;
			}
		}
		static string Escape (string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape (string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
		internal static void Flush () {
			if (!dirty || data == null) return;
			dirty = false;
			var sb = new StringBuilder();
			foreach (var kv in data) {
				string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(kv.Key)).Append('\t').Append(t).Append('\t').Append(Escape(v)).Append('\n');
			}
			var dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			var tmp = FilePath + ".tmp";
			File.WriteAllText(tmp, sb.ToString());
			File.Move(tmp, FilePath, true);
		}
		static void Set (string key, object v) { Data[key] = v; dirty = true; }

		public static void SetInt (string key, int value) { Set(key, value); }
		public static void SetFloat (string key, float value) { Set(key, value); }
		public static void SetString (string key, string value) { Set(key, value ?? ""); }
		public static int GetInt (string key, int defaultValue = 0) { return Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0f) { return Data.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static bool HasKey (string key) { return Data.ContainsKey(key); }
		public static void DeleteKey (string key) { if (Data.Remove(key)) dirty = true; }
		public static void DeleteAll () { Data.Clear(); dirty = true; }
		public static void Save () { Flush(); }
	}

	public class TextAsset : Object {
		readonly byte[] data;
		public TextAsset () : this("") { }
		public TextAsset (string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset (byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
		public override string ToString () { return text; }
	}

	public static class Resources {
		static string root;
		public static string Root {
			get { return root ?? (root = Path.Combine(AppContext.BaseDirectory, "Resources")); }
			set { root = value; cache.Clear(); }
		}
		internal static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();
		static readonly string[] extensions = { ".json", ".txt", ".xml", ".bytes", ".plist" };

		internal static void Register (string path, Func<GameObject> build) { prefabBuilders[path] = build; prefabs.Remove(path); }

		public static Object Load (string path) { return Load(path, typeof(Object)); }
		public static T Load<T> (string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load (string path, Type systemTypeInstance) {
			var type = systemTypeInstance ?? typeof(Object);
			if (type.IsAssignableFrom(typeof(GameObject)) && prefabBuilders.TryGetValue(path, out var build)) {
				if (!prefabs.TryGetValue(path, out var p) || !Object.Alive(p)) prefabs[path] = p = Host.MakePrefab(build);
				return p;
			}
			if (type.IsAssignableFrom(typeof(TextAsset))) {
				if (cache.TryGetValue((typeof(TextAsset), path), out var t)) return t;
				foreach (var ext in extensions) {
					var file = Path.Combine(Root, path + ext);
					if (File.Exists(file)) return cache[(typeof(TextAsset), path)] = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
				}
			}
			// For these three types, any path gives a new empty object, cached per type and path,
			// even when no asset exists; Unity returns null for a missing asset.
			if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Texture2D)) {
				if (!cache.TryGetValue((type, path), out var o)) {
					o = cache[(type, path)] = (Object)Activator.CreateInstance(type, true);
					o.name = path;
				}
				return o;
			}
			return null;
		}
	}

	// Reads and writes the public and [SerializeField] fields, nested [Serializable] classes, arrays and lists.
	public static class JsonUtility {
		public static T FromJson<T> (string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson (string json, Type type) {
			if (string.IsNullOrEmpty(json)) return null;
			using (var doc = JsonDocument.Parse(json)) {
				if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
				var o = Activator.CreateInstance(type, true);
				Fill(o, doc.RootElement);
				return o;
			}
		}
		static void Fill (object o, JsonElement e) {
			foreach (var f in Clone.SerializedFields(o.GetType()))
				if (e.TryGetProperty(f.Name, out var v)) f.SetValue(o, Read(v, f.FieldType, f.GetValue(o)));
		}
		static object Read (JsonElement e, Type t, object current) {
			if (e.ValueKind == JsonValueKind.Null) return t.IsValueType ? current : null;
			if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
			if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.String && e.GetString() == "true");
			if (t.IsEnum) return Enum.ToObject(t, e.ValueKind == JsonValueKind.Number ? e.GetInt64() : 0);
			if (t.IsPrimitive || t == typeof(decimal)) {
				var s = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
				return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? Convert.ChangeType(d, t, CultureInfo.InvariantCulture) : current;
			}
			if (typeof(Object).IsAssignableFrom(t)) return current;
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) {
				if (e.ValueKind != JsonValueKind.Array) return current;
				var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var items = e.EnumerateArray().Select(x => Read(x, et, et.IsValueType ? Activator.CreateInstance(et) : null)).ToList();
				if (t.IsArray) { var a = Array.CreateInstance(et, items.Count); for (int i = 0; i < a.Length; i++) a.SetValue(items[i], i); return a; }
				var l = (IList)Activator.CreateInstance(t);
				foreach (var x in items) l.Add(x);
				return l;
			}
			if (e.ValueKind != JsonValueKind.Object) return current;
			var o = current ?? Activator.CreateInstance(t, true);
			Fill(o, e);
			return o;
		}

		public static string ToJson (object obj) { return ToJson(obj, false); }
		public static string ToJson (object obj, bool prettyPrint) {
			if (obj == null) return "";
			using (var ms = new MemoryStream()) {
				using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint })) Write(w, obj, obj.GetType());
				return Encoding.UTF8.GetString(ms.ToArray());
			}
		}
		static void Write (Utf8JsonWriter w, object v, Type t) {
			switch (v) {
				case null: if (t == typeof(string)) w.WriteStringValue(""); else if (t.IsArray || typeof(IList).IsAssignableFrom(t)) { w.WriteStartArray(); w.WriteEndArray(); } else { w.WriteStartObject(); w.WriteEndObject(); } return;
				case string s: w.WriteStringValue(s); return;
				case bool b: w.WriteBooleanValue(b); return;
				case Enum en: w.WriteNumberValue(Convert.ToInt64(en)); return;
				case float f: w.WriteNumberValue(f); return;
				case double d: w.WriteNumberValue(d); return;
				case Object uo: w.WriteStartObject(); w.WriteNumber("instanceID", uo.GetInstanceID()); w.WriteEndObject(); return;
				case IList l:
					var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments().FirstOrDefault() ?? typeof(object);
					w.WriteStartArray();
					foreach (var x in l) Write(w, x, et);
					w.WriteEndArray();
					return;
			}
			if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToInt64(v)); return; }
			w.WriteStartObject();
			foreach (var f in Clone.SerializedFields(v.GetType())) { w.WritePropertyName(f.Name); Write(w, f.GetValue(v), f.FieldType); }
			w.WriteEndObject();
		}
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		static string dataPath;
		/// <summary>
		/// Unity's platform is read-only and reports the running platform; here it is settable and
		/// starts as Android.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly List<string> OpenedURLs = new List<string>();
		public static string persistentDataPath {
			get {
				if (dataPath != null) return dataPath;
				// A non-empty GAME_DATA_DIR environment variable picks the folder, which Unity's
				// persistentDataPath does not read; the setter is also an addition.
				var env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				return dataPath = !string.IsNullOrEmpty(env) ? env
					: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CookingRestaurant");
			}
			set { dataPath = value; }
		}
		/// <summary>
		/// Nothing is opened: the address is only appended to OpenedURLs and printed, where Unity
		/// hands it to the system.
		/// </summary>
		public static void OpenURL (string url) { OpenedURLs.Add(url); Console.WriteLine("OpenURL: " + url); }
		public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene(index); }
		public static AsyncOperation LoadLevelAsync (int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
	}

	public class AsyncOperation : YieldInstruction {
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Screen {
		/// <summary>
		/// Unity's Screen.width and Screen.height are read-only and report the real window; here
		/// they are settable fields that default to a 1080 by 1920 portrait screen.
		/// </summary>
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}

	// An orthographic camera: screen pixels map linearly to world units, orthographicSize units
	// from the centre to the top edge, centred on the camera position (z is the distance in front).
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		static Camera fallback;
		public static Camera main {
			get {
				foreach (Camera c in Engine.FindAll(typeof(Camera)))
					if (c.CompareTag("MainCamera")) return c;
				// Unity returns null when no enabled camera is tagged MainCamera; the stub instead
				// builds and keeps a fallback camera at z = -10.
				if (!Alive(fallback)) {
					var batch = Engine.BeginBuild();
					var g = new GameObject("Main Camera") { tag = "MainCamera" };
					g.transform.position = new Vector3(0, 0, -10);
					fallback = g.AddComponent<Camera>();
					Engine.EndBuild(batch, false);
				}
				return fallback;
			}
		}
		float Unit { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint (Vector3 p) {
			var c = transform.position;
			return new Vector3((p.x - c.x) / Unit + Screen.width / 2f, (p.y - c.y) / Unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public enum KeyCode { None = 0, R = 114 }

	// Pointer and keys as the host sets them: PressKey makes GetKeyDown true during the next frame.
	public static class Input {
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
		public static Vector3 mousePosition { get; set; }
		/// <summary>
		/// This is always 0, so touch input never arrives here as it can in Unity.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButton (int button) { return buttons[button]; }
		public static bool GetMouseButtonDown (int button) { return buttonsDown[button]; }
		public static bool GetMouseButtonUp (int button) { return buttonsUp[button]; }
		public static void PressKey (KeyCode key) { pending.Add(key); }
		public static void SetMouseButton (int button, bool pressed) {
			if (buttons[button] == pressed) return;
			buttons[button] = pressed;
			(pressed ? buttonsDown : buttonsUp)[button] = true;
		}
		internal static void BeginFrame () { down.Clear(); down.UnionWith(pending); pending.Clear(); }
		internal static void EndFrame () { down.Clear(); Array.Clear(buttonsDown, 0, 3); Array.Clear(buttonsUp, 0, 3); }
		internal static void Reset () { EndFrame(); pending.Clear(); Array.Clear(buttons, 0, 3); mousePosition = Vector3.zero; }
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex { get; internal set; }
		public string name { get; internal set; }
	}

	public static class SceneManager {
		internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		internal static int current = -1;
		static int? pending;
		static AsyncOperation pendingOp;

		public static Scene GetActiveScene () {
			return new Scene { buildIndex = current, name = scenes.TryGetValue(current, out var s) ? s.name : "" };
		}
		public static void LoadScene (int sceneBuildIndex) { Request(sceneBuildIndex); }
		public static void LoadScene (string sceneName) { Request(IndexOf(sceneName)); }
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) { return Request(sceneBuildIndex); }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return Request(IndexOf(sceneName)); }
		static int IndexOf (string name) { foreach (var kv in scenes) if (kv.Value.name == name) return kv.Key; return -1; }

		static AsyncOperation Request (int index) {
			if (!scenes.ContainsKey(index)) {
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			pending = index;
			return pendingOp = new AsyncOperation();
		}

		// At the end of a frame: the old scene goes (all but DontDestroyOnLoad roots), the new one is built.
		internal static void LoadPending () {
			if (pending == null) return;
			if (pendingOp != null && !pendingOp.allowSceneActivation) { pendingOp.progress = 0.9f; return; }
			int index = pending.Value;
			var op = pendingOp;
			pending = null; pendingOp = null;
			Load(index);
			if (op != null) { op.progress = 1f; op.isDone = true; }
		}
		internal static void Load (int index) {
			Engine.UnloadScene();
			current = index;
			var batch = Engine.BeginBuild();
			try { scenes[index].build(); } catch (Exception e) { Engine.Report(e); } finally { Engine.EndBuild(batch, true); }
		}
		internal static void Reset () { current = -1; pending = null; pendingOp = null; }
	}
}
