// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour, coroutines, Invoke and the single-threaded frame loop behind them; not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	public class MissingReferenceException : Exception { public MissingReferenceException (string message) : base(message) { } }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destroyed;
		string objName = "";
		static int nextId;
		readonly int id = ++nextId;

		public virtual string name { get { return objName; } set { objName = value ?? ""; } }
		public int GetInstanceID () { return id; }
		public override string ToString () { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }
		public override bool Equals (object o) { return this == o as Object; }
		public override int GetHashCode () { return id; }

		internal static bool Alive (Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool (Object o) { return Alive(o); }
		// Like Unity, using a destroyed object (other than comparing it with null) throws.
		internal void Check () {
			if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}
		public static bool operator == (Object a, Object b) {
			bool la = Alive(a), lb = Alive(b);
			if (!la || !lb) return la == lb;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static T Instantiate<T> (T original) where T : Object { return Clone.Make(original, null, false, null); }
		public static T Instantiate<T> (T original, Transform parent) where T : Object { return Clone.Make(original, parent, false, null); }
		public static T Instantiate<T> (T original, Transform parent, bool worldPositionStays) where T : Object { return Clone.Make(original, parent, worldPositionStays, null); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return Clone.Make(original, null, true, new Pose(position, rotation)); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return Clone.Make(original, parent, true, new Pose(position, rotation)); }

		public static void Destroy (Object obj) { Destroy(obj, 0f); }
		public static void Destroy (Object obj, float t) {
			if (!Alive(obj)) return;
			Engine.destroyQueue.Add((obj, Time.timeD + Math.Max(0f, t)));
		}
		public static void DestroyImmediate (Object obj) { Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.go;
			if (!Alive(go)) return;
			if (go.tr.parentT != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.dontDestroy = true;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Engine.FindAll(typeof(T)).Cast<T>().ToArray(); }
		public static Object FindObjectOfType (Type type) { return Engine.FindAll(type).FirstOrDefault(); }
	}

	internal struct Pose {
		public Vector3 position; public Quaternion rotation;
		public Pose (Vector3 p, Quaternion r) { position = p; rotation = r; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool live, dontDestroy, active = true;
		internal readonly Transform tr;

		public GameObject (string name) {
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.Created(this);
		}
		public GameObject (string name, params Type[] components) : this(name) {
			foreach (var t in components) AddComponent(t);
		}

		public Transform transform { get { Check(); return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr.parentT == null || tr.parentT.go.activeInHierarchy); } }
		public bool CompareTag (string t) { return tag == t; }

		public void SetActive (bool value) {
			Check();
			if (active == value) return;
			active = value;
			Engine.SyncTree(this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) {
			Check();
			if (type == typeof(Transform)) return tr;
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.SyncComponent(c);
			return c;
		}
		internal void Attach (Component c) {
			c.go = this;
			components.Add(c);
			if (live && c is MonoBehaviour mb) Engine.behaviours.Add(mb);
		}

		public T GetComponent<T> () { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent (Type type) { Check(); return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T[] GetComponents<T> () { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T> (bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			var list = new List<T>();
			foreach (var g in Engine.Subtree(this))
				if (includeInactive || g.activeInHierarchy) list.AddRange(g.GetComponents<T>());
			return list.ToArray();
		}
		public T GetComponentInParent<T> () {
			for (var t = tr; t != null; t = t.parentT)
				if (t.go.activeInHierarchy) { var c = t.go.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}

		public void SendMessage (string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed) received |= Engine.CallByName(mb, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			if (name.Contains("/")) {
				bool rooted = name.StartsWith("/");
				var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				var starts = rooted ? Engine.roots.Select(t => t.go) : Engine.all;
				foreach (var g in starts.ToArray()) {
					if (g.destroyed || g.name != parts[0] || !g.activeInHierarchy) continue;
					var f = parts.Length > 1 ? g.tr.Find(parts[1]) : g.tr;
					if (f != null && f.go.activeInHierarchy) return f.go;
				}
				return null;
			}
			return Engine.all.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag nobody uses gives an empty array here (and null from FindGameObjectWithTag),
		/// unlike Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.all.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { Check(); return go; } }
		public Transform transform { get { Check(); return go?.tr; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag (string t) { return go.tag == t; }
		public T GetComponent<T> () { return go.GetComponent<T>(); }
		public Component GetComponent (Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T> () { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T> (bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T>(); }
		public void SendMessage (string methodName) { go.SendMessage(methodName); }
		public void SendMessage (string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		[SerializeField] bool m_Enabled = true;
		internal bool awoken, isOn, started, startQueued;
		public bool enabled {
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; if (go != null) Engine.SyncComponent(this); }
		}
		public bool isActiveAndEnabled { get { return isOn; } }
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list here, while Unity
		/// throws a UnityException.
		/// </summary>
		public Transform GetChild (int index) { return children[index]; }

		/// <summary>
		/// World position and lossy scale ignore the parents' rotation here, unlike Unity, where a
		/// rotated parent also turns its children's offsets.
		/// </summary>
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
			set { localPosition = parentT == null ? value : Div(value - parentT.position, parentT.lossyScale); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		static Vector3 Div (Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		public void SetParent (Transform p) { SetParent(p, true); }
		public void SetParent (Transform p, bool worldPositionStays) {
			if (ReferenceEquals(p, parentT)) return;
			for (var t = p; t != null; t = t.parentT) if (t == this) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			Unlink();
			parentT = p;
			if (p != null) p.children.Add(this);
			else if (go.live && !go.destroyed) Engine.roots.Add(this);
			if (worldPositionStays) {
				position = wp;
				localScale = p == null ? ws : Div(ws, p.lossyScale);
				rotation = wr;
			}
			Engine.SyncTree(go);
		}
		internal void Unlink () {
			if (parentT != null) parentT.children.Remove(this);
			else Engine.roots.Remove(this);
			parentT = null;
		}

		public Transform Find (string n) {
			var t = this;
			foreach (var part in n.Split('/')) {
				if (part.Length == 0) continue;
				t = t.children.FirstOrDefault(c => c.go.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator () {
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}

		public void SetSiblingIndex (int index) {
			var s = parentT != null ? parentT.children : Engine.roots;
			if (!s.Remove(this)) return;
			s.Insert(Math.Max(0, Math.Min(index, s.Count)), this);
		}
		// Rotation is ignored for positions, so this moves along the world axes.
		public void Translate (Vector3 translation) { position += translation; }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal double due;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { mb = this, method = methodName, due = Time.timeD + time, rate = -1 }); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invocation { mb = this, method = methodName, due = Time.timeD + time, rate = repeatRate });
		}
		public void CancelInvoke () { Engine.invokes.RemoveAll(i => i.mb == (object)this); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll(i => i.mb == (object)this && i.method == methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) {
			if (routine == null) throw new NullReferenceException("routine is null");
			if (destroyed || go == null || !go.live || !go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this, routine = routine };
			c.stack.Push(routine);
			Engine.coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}
		public void StopCoroutine (IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }
		public void StopCoroutine (Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines(this, c => true); }

		public static void print (object message) { Debug.Log(message); }
	}

	// Deep copy for Instantiate: the GameObject tree and the serialized fields of every component.
	internal static class Clone {
		public static T Make<T> (T original, Transform parent, bool worldPositionStays, Pose? pose) where T : Object {
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.go;
			if (srcGo == null) return (T)CopyAsset(original);
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var batch = Engine.BeginBuild();
			GameObject root;
			try {
				root = CopyTree(srcGo, map);
				root.name = srcGo.name + "(Clone)";
				foreach (var kv in map.ToArray())
					if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, sc.GetType(), map);
				Transform t = root.tr, st = srcGo.tr;
				if (pose.HasValue) {
					if (parent != null) t.SetParent(parent, false);
					t.position = pose.Value.position;
					t.rotation = pose.Value.rotation;
				} else if (parent == null || worldPositionStays) {
					// the clone starts where the original is in the world
					t.localPosition = st.position; t.localScale = st.lossyScale; t.localRotation = st.rotation;
					if (parent != null) t.SetParent(parent, true);
				} else t.SetParent(parent, false);
			} finally { Engine.EndBuild(batch, true); }
			return (T)map[original];
		}

		static Object CopyAsset (Object o) {
			var c = (Object)Activator.CreateInstance(o.GetType(), true);
			CopyFields(o, c, o.GetType(), new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
			c.name = o.name + "(Clone)";
			return c;
		}

		static GameObject CopyTree (GameObject src, Dictionary<object, object> map) {
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.active = src.active;
			map[src] = g;
			map[src.tr] = g.tr;
			var st = src.tr; var dt = g.tr;
			dt.localPosition = st.localPosition; dt.localScale = st.localScale; dt.localRotation = st.localRotation;
			foreach (var c in src.components)
				if (!(c is Transform) && !c.destroyed) {
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					g.Attach(n);
					map[c] = n;
				}
			foreach (var child in st.children.ToArray()) {
				var cg = CopyTree(child.go, map);
				cg.tr.parentT = dt;
				dt.children.Add(cg.tr);
			}
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		internal static FieldInfo[] SerializedFields (Type type) {
			if (fieldCache.TryGetValue(type, out var fs)) return fs;
			var list = new List<FieldInfo>();
			for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))
						list.Add(f);
			return fieldCache[type] = list.ToArray();
		}
		internal static bool Serializable (Type t) {
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return !t.IsPointer;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false)
				&& !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
		}
		static void CopyFields (object src, object dst, Type type, Dictionary<object, object> map) {
			foreach (var f in SerializedFields(type)) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
		}
		static object CopyValue (object v, Type t, Dictionary<object, object> map) {
			if (v == null) return null;
			if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
			if (t.IsValueType || v is string) return v;
			if (v is Array a) {
				var et = t.GetElementType();
				var r = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), et, map), i);
				return r;
			}
			if (v is IList l && t.IsGenericType) {
				var et = t.GetGenericArguments()[0];
				var r = (IList)Activator.CreateInstance(t);
				foreach (var e in l) r.Add(CopyValue(e, et, map));
				return r;
			}
			var n = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, n, v.GetType(), map);
			return n;
		}
	}

	// The world: live objects, the life cycle, invokes, coroutines and the end-of-frame work.
	internal static class Engine {
		internal class Invocation { public MonoBehaviour mb; public string method; public double due; public float rate; }

		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Behaviour> startQueue = new List<Behaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
		static readonly Stack<List<GameObject>> builds = new Stack<List<GameObject>>();

		internal static void Created (GameObject g) {
			if (builds.Count > 0) { builds.Peek().Add(g); return; }
			g.live = true;
			all.Add(g);
			roots.Add(g.tr);
		}

		internal static List<GameObject> BeginBuild () { var l = new List<GameObject>(); builds.Push(l); return l; }
		// Ends a build; makes the objects live (running their life cycle) unless an outer build is open
		// (then they join it), or keeps them as assets when goLive is false.
		internal static void EndBuild (List<GameObject> batch, bool goLive) {
			builds.Pop();
			if (!goLive) return;
			if (builds.Count > 0) { builds.Peek().AddRange(batch); return; }
			foreach (var g in batch) {
				if (g.destroyed || g.live) continue;
				g.live = true;
				all.Add(g);
				if (g.tr.parentT == null) roots.Add(g.tr);
				foreach (var c in g.components) if (c is MonoBehaviour mb) behaviours.Add(mb);
			}
			foreach (var g in batch) foreach (var c in g.components.ToArray()) SyncComponent(c);
		}

		internal static IEnumerable<GameObject> Subtree (GameObject g) {
			yield return g;
			foreach (var c in g.tr.children.ToArray())
				foreach (var d in Subtree(c.go)) yield return d;
		}

		internal static void SyncTree (GameObject g) {
			if (!g.live || g.destroyed) return;
			foreach (var d in Subtree(g).ToArray())
				foreach (var c in d.components.ToArray()) SyncComponent(c);
		}

		// Brings one behaviour's Awake/OnEnable/OnDisable state in line with its object.
		internal static void SyncComponent (Component c) {
			if (!(c is Behaviour b) || b.destroyed) return;
			var g = b.go;
			bool act = g.live && !g.destroyed && g.activeInHierarchy;
			if (!act && b is MonoBehaviour mb) StopCoroutines(mb, x => true);
			if (act && !b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
				act = g.live && !g.destroyed && !b.destroyed && g.activeInHierarchy;
			}
			bool want = act && b.enabled;
			if (want && !b.isOn) {
				b.isOn = true;
				Call(b, "OnEnable");
				if (!b.started && !b.startQueued) { b.startQueued = true; startQueue.Add(b); }
			} else if (!want && b.isOn) {
				b.isOn = false;
				Call(b, "OnDisable");
			}
		}

		internal static IEnumerable<Object> FindAll (Type type) {
			foreach (var g in all.ToArray()) {
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (var c in g.components.ToArray())
					if (type.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour b) || b.enabled)) yield return c;
			}
		}

		// Reflection calls by name, the way Unity finds its messages (any access, any base class).
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod (Type type, string name, int args) {
			if (methods.TryGetValue((type, name, args), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}
		internal static void Call (Behaviour b, string name) {
			var m = FindMethod(b.GetType(), name, 0);
			if (m == null) return;
			Guard(() => {
				if (m.Invoke(b, null) is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
			});
		}
		internal static bool CallByName (MonoBehaviour mb, string name, object arg, bool allowArg) {
			var m = arg != null && allowArg ? FindMethod(mb.GetType(), name, 1) : null;
			if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) m = null;
			if (m != null) { Guard(() => m.Invoke(mb, new[] { arg })); return true; }
			m = FindMethod(mb.GetType(), name, 0);
			if (m == null && arg == null && allowArg) {
				m = FindMethod(mb.GetType(), name, 1);
				if (m != null) { var p = m.GetParameters()[0]; Guard(() => m.Invoke(mb, new[] { p.HasDefaultValue ? p.DefaultValue : null })); return true; }
			}
			if (m == null) return false;
			Guard(() => m.Invoke(mb, null));
			return true;
		}
		// Runs a script callback; an exception is printed as Unity's console would and the loop goes on.
		internal static void Guard (Action a) {
			try { a(); } catch (Exception e) { Report(e); }
		}
		internal static void Report (Exception e) {
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			var trace = (e.StackTrace ?? "").Split('\n').Select(s => s.Trim())
				.Where(s => s.Length > 0 && !s.StartsWith("at System.Reflection") && !s.StartsWith("at InvokeStub_") && !s.StartsWith("at UnityEngine.Engine")).Take(3);
			Console.WriteLine(e.GetType().Name + ": " + e.Message + (trace.Any() ? "\n  " + string.Join("\n  ", trace) : ""));
		}

		// Coroutines
		internal static void Advance (Coroutine c) {
			c.wait = null;
			while (c.stack.Count > 0) {
				var e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); } catch (Exception ex) { Report(ex); more = false; c.stack.Clear(); break; }
				if (!more) { c.stack.Pop(); continue; }
				var y = e.Current;
				if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
				c.wait = y;
				c.frame = Time.frameCount;
				if (y is WaitForSeconds w) c.due = Time.timeD + w.seconds;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}
		static bool Ready (Coroutine c) {
			switch (c.wait) {
				case WaitForSeconds _: return Time.frameCount > c.frame && Time.timeD + 1e-6 >= c.due;
				case Coroutine other: return other.done;
				case AsyncOperation op: return op.isDone;
				default: return Time.frameCount > c.frame;
			}
		}
		static void RunCoroutines () {
			foreach (var c in coroutines.ToArray()) {
				if (c.done) continue;
				if (!Object.Alive(c.owner) || !c.owner.go.activeInHierarchy) Kill(c);
				else if (Ready(c)) Advance(c);
			}
		}
		static void Kill (Coroutine c) { c.done = true; c.stack.Clear(); coroutines.Remove(c); }
		internal static void StopCoroutines (MonoBehaviour mb, Func<Coroutine, bool> match) {
			foreach (var c in coroutines.ToArray()) if (c.owner == (object)mb && match(c)) Kill(c);
		}

		// Destruction
		internal static void DestroyNow (Object o) {
			if (!Object.Alive(o)) return;
			if (!dying.Add(o)) return;
			try { Teardown(o); } finally { dying.Remove(o); }
		}
		static readonly HashSet<Object> dying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
		static void Teardown (Object o) {
			if (o is GameObject g) {
				var tree = Subtree(g).ToList();
				foreach (var d in tree) d.live = false; // no more life cycle for the tree but these calls
				foreach (var d in tree)
					foreach (var c in d.components.ToArray())
						if (c is Behaviour b && b.isOn) { b.isOn = false; Call(b, "OnDisable"); }
				foreach (var d in tree)
					foreach (var c in d.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
				g.tr.Unlink();
				foreach (var d in tree) Forget(d);
			} else if (o is Transform) {
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			} else if (o is Component comp) {
				if (comp is Behaviour b) {
					if (b.isOn) { b.isOn = false; Call(b, "OnDisable"); }
					if (b is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				}
				ForgetComponent(comp);
				comp.go?.components.Remove(comp);
			} else o.destroyed = true;
		}
		static void Forget (GameObject g) {
			g.destroyed = true;
			g.live = false;
			all.Remove(g);
			roots.Remove(g.tr);
			foreach (var c in g.components) ForgetComponent(c);
		}
		static void ForgetComponent (Component c) {
			c.destroyed = true;
			if (c is MonoBehaviour mb) {
				behaviours.Remove(mb);
				invokes.RemoveAll(i => i.mb == (object)mb);
				StopCoroutines(mb, x => true);
			}
			if (c is Behaviour b) { b.isOn = false; startQueue.Remove(b); }
		}

		// One frame
		internal static void Frame (float dt) {
			// No FixedUpdate or physics step runs in this stub's frame, unlike Unity, which calls
			// FixedUpdate on a fixed time step.
			Time.Advance(dt);
			foreach (var b in startQueue.ToArray()) {
				if (b.destroyed) { startQueue.Remove(b); continue; }
				if (!b.isOn) continue;
				startQueue.Remove(b);
				b.started = true;
				Call(b, "Start");
			}
			foreach (var mb in behaviours.ToArray())
				if (mb.started && mb.isOn && !mb.destroyed) Call(mb, "Update");
			foreach (var inv in invokes.ToArray()) {
				if (!invokes.Contains(inv) || Time.timeD + 1e-6 < inv.due) continue;
				if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
				if (!Object.Alive(inv.mb)) { invokes.Remove(inv); continue; }
				if (!CallByName(inv.mb, inv.method, null, false))
					Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.method + " couldn't be called.");
			}
			RunCoroutines();
			foreach (var mb in behaviours.ToArray())
				if (mb.started && mb.isOn && !mb.destroyed) Call(mb, "LateUpdate");
			EndOfFrame();
		}

		// Deferred destroys, a pending scene load, and the PlayerPrefs flush.
		internal static void EndOfFrame () {
			for (int guard = 0; guard < 100; guard++) {
				var due = destroyQueue.Where(d => d.due <= Time.timeD + 1e-6).ToList();
				if (due.Count == 0) break;
				destroyQueue.RemoveAll(d => d.due <= Time.timeD + 1e-6);
				foreach (var d in due) DestroyNow(d.obj);
			}
			destroyQueue.RemoveAll(d => !Object.Alive(d.obj));
			SceneManagement.SceneManager.LoadPending();
			PlayerPrefs.Flush();
		}

		internal static void UnloadScene () {
			foreach (var t in roots.ToArray())
				if (!t.go.dontDestroy) DestroyNow(t.go);
			destroyQueue.RemoveAll(d => !Object.Alive(d.obj));
		}

		internal static void Reset () {
			foreach (var g in all.ToArray()) { Forget(g); g.tr.parentT = null; g.tr.children.Clear(); }
			all.Clear(); roots.Clear(); behaviours.Clear(); startQueue.Clear();
			invokes.Clear(); coroutines.Clear(); destroyQueue.Clear();
		}
	}
}
