// Helpers the scene builders use to make what a Unity scene file would hold: objects by name,
// components with their serialized fields set, buttons wired to their handler, and a filler that
// gives every field still unset a plain object of its type.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Build
{
	const BindingFlags Fields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	/// <summary>A new object under parent (a path below it is created as needed).</summary>
	public static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform, false);
		go.SetActive (active);
		return go;
	}

	public static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component {
		return Obj (name, parent, active).AddComponent<T> ();
	}

	public static GameObject At (this GameObject go, float x, float y) {
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	/// <summary>Sets a serialized field, public or private, as the inspector would.</summary>
	public static void Set (object target, string field, object value) {
		for (Type t = target.GetType (); t != null; t = t.BaseType) {
			FieldInfo f = t.GetField (field, Fields | BindingFlags.DeclaredOnly);
			if (f != null) {
				f.SetValue (target, value);
				return;
			}
		}
		throw new ArgumentException (target.GetType ().Name + " has no field " + field);
	}

	/// <summary>A child with an Image and a Button whose onClick calls target.method, as set in a scene.</summary>
	public static GameObject Button (string name, GameObject parent, UnityEngine.Object target, string method, bool arg) {
		GameObject go = Button (name, parent, null, null);
		go.GetComponent<Button> ().onClick.AddPersistentListener (target, method, arg);
		return go;
	}

	public static GameObject Button (string name, GameObject parent, UnityEngine.Object target, string method, string arg) {
		GameObject go = Button (name, parent, null, null);
		go.GetComponent<Button> ().onClick.AddPersistentListener (target, method, arg);
		return go;
	}

	public static GameObject Button (string name, GameObject parent, UnityEngine.Object target, string method, int? arg = null) {
		GameObject go = Obj (name, parent);
		go.AddComponent<Image> ();
		Button b = go.AddComponent<Button> ();
		if (target != null) {
			if (arg.HasValue)
				b.onClick.AddPersistentListener (target, method, arg.Value);
			else
				b.onClick.AddPersistentListener (target, method);
		}
		return go;
	}

	public static GameObject[] Objs (string prefix, int count, GameObject parent, bool active = true) {
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all [i] = Obj (prefix + i, parent, active);
		return all;
	}

	/// <summary>
	/// For every script under root, each serialized field that is still null and holds an object
	/// (GameObject, a component, an AudioMixer) gets a child named after the field; components
	/// come with what a UI object carries. Arrays are left to the builders.
	/// </summary>
	public static void Fill (GameObject root) {
		foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour> (true)) {
			for (Type t = script.GetType (); t != null && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (Fields | BindingFlags.DeclaredOnly)) {
					if ((!f.IsPublic && !f.IsDefined (typeof (SerializeField), true)) || f.IsInitOnly || f.GetValue (script) != null)
						continue;
					if (f.FieldType == typeof (GameObject))
						f.SetValue (script, Obj (f.Name, script.gameObject));
					else if (f.FieldType == typeof (AudioMixer))
						f.SetValue (script, new AudioMixer ());
					else if (typeof (Component).IsAssignableFrom (f.FieldType) && !f.FieldType.IsAbstract)
						f.SetValue (script, Component (f.Name, script.gameObject, f.FieldType));
				}
			}
		}
	}

	static Component Component (string name, GameObject parent, Type type) {
		GameObject go = Obj (name, parent);
		if (type == typeof (Transform))
			return go.transform;
		return go.GetComponent (type) ?? go.AddComponent (type);
	}
}
