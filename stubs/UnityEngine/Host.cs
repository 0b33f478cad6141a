// Stand-in for the Unity engine (UnityEngine): Host is the part of the player that drives frames,
// builds scenes and prefabs and delivers taps; the start program and the tests call it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine {

	public static class Host {
		// One frame: time advances, pending Starts, Update, Invoke timers, coroutines, LateUpdate, end of frame.
		public static void Step (float dt) {
			Input.BeginFrame();
			Engine.Frame(dt);
			Input.EndFrame();
		}

		public static void Run (float seconds, float dt = 0.05f) {
			int n = (int)Math.Round(seconds / dt);
			if (n < 1 && seconds > 0) n = 1;
			for (int i = 0; i < n; i++) Step(dt);
		}

		// Destroys every live object without callbacks; time and the scene go back to the start.
		public static void Reset () {
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			SceneManager.Reset();
			EventSystem.current = null;
		}

		// Builds without running any life cycle; the result is an asset (not live, not found by Find).
		public static GameObject MakePrefab (Func<GameObject> build) {
			var batch = Engine.BeginBuild();
			try { return build(); } finally { Engine.EndBuild(batch, false); }
		}

		public static void RegisterScene (int index, string name, Action build) { SceneManager.scenes[index] = (name, build); }
		public static void RegisterPrefab (string path, Func<GameObject> build) { Resources.Register(path, build); }

		public static IEnumerable<GameObject> LiveRoots {
			get { return Engine.roots.Select(t => t.go).Where(g => Object.Alive(g) && g.live).ToArray(); }
		}

		// Like Transform.Find over the live roots, inactive objects included: "Canvas/Panel/Button".
		public static GameObject FindLive (string path) {
			var parts = path.Trim('/').Split(new[] { '/' }, 2);
			foreach (var g in LiveRoots) {
				if (g.name != parts[0]) continue;
				var t = parts.Length > 1 ? g.tr.Find(parts[1]) : g.tr;
				if (t != null) return t.go;
			}
			return null;
		}

		public static int CurrentScene { get { return SceneManager.current; } }

		static Vector3 ScreenPos (GameObject go) {
			var p = Camera.main.WorldToScreenPoint(go.tr.position);
			return new Vector3(p.x, p.y, 0);
		}

		// What Unity's event system does for a raycast hit on go: nothing if go is inactive or a
		// CanvasGroup above it blocks raycasts; otherwise each event goes to the nearest object
		// (go or a parent) with a handler for it. A Button handles the click itself (onClick).
		public static void Tap (GameObject go) {
			if (!Hittable(go)) return;
			var pos = ScreenPos(go);
			Input.mousePosition = pos;
			var ev = new PointerEventData(EventSystem.Current) { position = pos, pointerPress = go };
			if (go.GetComponent<Button>() != null || go.GetComponents<IEventSystemHandler>().Length > 0)
				ev.eventSystem.SetSelectedGameObject(go);
			Input.SetMouseButton(0, true);
			Send<IPointerDownHandler>(go, h => h.OnPointerDown(ev));
			Input.SetMouseButton(0, false);
			Send<IPointerUpHandler>(go, h => h.OnPointerUp(ev));
			Send<IPointerClickHandler>(go, h => h.OnPointerClick(ev));
			Send<IPointerExitHandler>(go, h => h.OnPointerExit(ev));
			Engine.EndOfFrame();
		}

		// A drag of go to the world position `to`: begin, a few drag steps, end (screen positions).
		public static void Drag (GameObject go, Vector3 to) {
			if (!Hittable(go)) return;
			Vector3 from = ScreenPos(go), end = Camera.main.WorldToScreenPoint(to);
			end.z = 0;
			var ev = new PointerEventData(EventSystem.Current) { position = from, pointerPress = go, pointerDrag = go, dragging = true };
			Input.mousePosition = from;
			Input.SetMouseButton(0, true);
			Send<IPointerDownHandler>(go, h => h.OnPointerDown(ev));
			Send<IBeginDragHandler>(go, h => h.OnBeginDrag(ev));
			const int steps = 5;
			for (int i = 1; i <= steps; i++) {
				var p = Vector3.Lerp(from, end, i / (float)steps);
				ev.delta = (Vector2)p - ev.position;
				ev.position = p;
				Input.mousePosition = p;
				Send<IDragHandler>(go, h => h.OnDrag(ev));
			}
			Input.SetMouseButton(0, false);
			Send<IEndDragHandler>(go, h => h.OnEndDrag(ev));
			Send<IPointerUpHandler>(go, h => h.OnPointerUp(ev));
			Engine.EndOfFrame();
		}

		static bool Hittable (GameObject go) {
			if (!Object.Alive(go) || !go.live || !go.activeInHierarchy) return false;
			for (var t = go.tr; t != null; t = t.parent) {
				var g = t.GetComponent<CanvasGroup>();
				if (g != null && g.enabled && !g.blocksRaycasts) return false;
				if (g != null && g.ignoreParentGroups) break;
			}
			return true;
		}

		static void Send<T> (GameObject go, Action<T> call) where T : class, IEventSystemHandler {
			for (var t = go.tr; t != null; t = t.parent) {
				var hs = t.go.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
				if (hs.Length == 0) continue;
				foreach (var h in hs) Engine.Guard(() => call(h));
				return;
			}
		}
	}
}
