// Stand-in for the Unity engine (UnityEngine, UnityEngine.Audio) media parts: sprites, textures, audio
// clips and sources, the audio mixer, Animator, CanvasGroup and Canvas as readable state only;
// nothing is drawn or heard. Not the real engine.
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture2D : Object {
		public int width, height;
		public Texture2D () { }
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	// Playing state only: Play/Stop/Pause/UnPause.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		[SerializeField] float m_Volume = 1f;
		bool playing, paused;
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool isPlaying { get { return playing && !paused; } }
		public void Play () { playing = true; paused = false; }
		public void Stop () { playing = false; paused = false; }
		public void Pause () { paused = true; }
		public void UnPause () { paused = false; }
		void OnEnable () { if (playOnAwake && clip != null) Play(); }
		void OnDisable () { playing = false; paused = false; }
	}

	// Parameters are kept and readable: SetTrigger adds to Triggers and sets LastTrigger; Play records
	// the state name.
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly HashSet<string> Triggers = new HashSet<string>();
		public string LastTrigger { get; private set; }
		public string CurrentState { get; private set; }
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue(name, out var v) && v; }
		public void SetTrigger (string name) { Triggers.Add(name); LastTrigger = name; }
		public void Play (string stateName) { CurrentState = stateName; }
	}

	public class CanvasGroup : Behaviour {
		[SerializeField] float m_Alpha = 1f;
		public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
		public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.Audio {

	public class AudioMixer : Object {
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public bool SetFloat (string name, float value) { values[name] = value; return true; }
		public bool GetFloat (string name, out float value) { return values.TryGetValue(name, out value); }
	}
}
