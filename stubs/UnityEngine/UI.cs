// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.Events): Graphic, Text, Image, Button
// and UnityEvent as state plus listeners; nothing is drawn. Not the real engine.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	// A call set up in a scene or prefab: a method by name on a target object, with an optional
	// argument. Unlike runtime listeners it is copied by Instantiate (the target remapped).
	[Serializable]
	public class PersistentCall {
		public Object target;
		public string methodName;
		public string stringArgument;
		public float floatArgument;
		public int intArgument;
		public bool boolArgument;
		public int argumentKind; // 0 none, 1 string, 2 float, 3 int, 4 bool

		internal void Invoke () {
			if (!Object.Alive(target)) return;
			object[] args = argumentKind switch {
				1 => new object[] { stringArgument }, 2 => new object[] { floatArgument },
				3 => new object[] { intArgument }, 4 => new object[] { boolArgument }, _ => null
			};
			MethodInfo m = null;
			for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
				foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (x.Name == methodName && x.GetParameters().Length == (args == null ? 0 : 1)) { m = x; break; }
			if (m == null) { Debug.LogError("Missing method " + methodName + " on " + target.name); return; }
			Engine.Guard(() => m.Invoke(target, args));
		}
	}

	[Serializable]
	public abstract class UnityEventBase {
		[SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
		public int GetPersistentEventCount () { return m_PersistentCalls.Count; }
		public void AddPersistentListener (Object target, string methodName) { m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName }); }
		public void AddPersistentListener (Object target, string methodName, string arg) { m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName, stringArgument = arg, argumentKind = 1 }); }
		public void AddPersistentListener (Object target, string methodName, float arg) { m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName, floatArgument = arg, argumentKind = 2 }); }
		public void AddPersistentListener (Object target, string methodName, int arg) { m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName, intArgument = arg, argumentKind = 3 }); }
		public void AddPersistentListener (Object target, string methodName, bool arg) { m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName, boolArgument = arg, argumentKind = 4 }); }
		protected void InvokePersistent () { foreach (var c in m_PersistentCalls.ToArray()) c.Invoke(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener (UnityAction call) { listeners.Add(call); }
		public void RemoveListener (UnityAction call) { listeners.Remove(call); }
		public void RemoveAllListeners () { listeners.Clear(); }
		public void Invoke () {
			InvokePersistent();
			foreach (var l in listeners.ToArray()) Engine.Guard(() => l());
		}
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
		/// <summary>
		/// Image does not override this, so Image.SetNativeSize does nothing here, unlike Unity,
		/// which sizes the RectTransform to the sprite.
		/// </summary>
		public virtual void SetNativeSize () { }
	}
	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic {
		[SerializeField] string m_Text = "";
		public bool resizeTextForBestFit;
		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}

	public class Image : MaskableGraphic {
		public Sprite sprite;
		[SerializeField] float m_FillAmount = 1f;
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
	}

	public class Selectable : MonoBehaviour {
		public bool interactable = true;
		// Unity's rule: interactable itself and every CanvasGroup above up to one that ignores its parents.
		public bool IsInteractable () {
			if (!interactable) return false;
			for (var t = transform; t != null; t = t.parent) {
				var g = t.GetComponent<CanvasGroup>();
				if (g != null && g.enabled && !g.interactable) return false;
				if (g != null && g.ignoreParentGroups) break;
			}
			return true;
		}
	}

	public class Button : Selectable, IPointerClickHandler {
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
		/// <summary>
		/// The pressed button in eventData is ignored, so any click invokes onClick; Unity's Button
		/// acts only on the left button.
		/// </summary>
		public virtual void OnPointerClick (PointerEventData eventData) {
			if (isActiveAndEnabled && IsInteractable()) m_OnClick.Invoke();
		}
	}
}
