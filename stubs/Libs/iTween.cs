// Stand-in for the iTween tween library: scale/move/shake/value tweens as a component on the tweened object, eased over scaled time, with callbacks by method name; not the real library.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType {
		linear,
		easeInCubic,
		easeOutQuart,
		easeOutExpo,
		easeOutElastic
	}

	enum Kind { Scale, Move, MoveBy, ShakeRotation, Value }

	// Its own generator, so shakes leave the game's UnityEngine.Random sequence alone.
	static readonly System.Random shakeRandom = new System.Random(1);

	Kind kind;
	Hashtable args;
	float time;
	float delay;
	float running;
	bool started;
	bool isLocal;
	EaseType ease;
	Vector3 from;
	Vector3 to;
	Vector3 moved;
	float value;

	// Keys and values alternate: Hash("time", 1f, "delay", 0.5f).
	public static Hashtable Hash (params object[] args) {
		if (args.Length % 2 != 0) {
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		Hashtable hash = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2)
			hash.Add(args[i], args[i + 1]);
		return hash;
	}

	// "scale" (Vector3 or Transform) or "x"/"y"/"z".
	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch(target, Clean(args), Kind.Scale);
	}

	// Jumps to the given scale at once, then tweens back to the scale it had.
	public static void ScaleFrom (GameObject target, Hashtable args) {
		args = Clean(args);
		Vector3 original = target.transform.localScale;
		target.transform.localScale = TargetVector(args, "scale", original, true);
		args["scale"] = original;
		Launch(target, args, Kind.Scale);
	}

	// "position" (Vector3 or Transform) or "x"/"y"/"z"; "islocal" moves the local position.
	public static void MoveTo (GameObject target, Hashtable args) {
		Launch(target, Clean(args), Kind.Move);
	}

	// Jumps to the given position at once, then tweens back to the position it had.
	public static void MoveFrom (GameObject target, Hashtable args) {
		args = Clean(args);
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		Transform transform = target.transform;
		Vector3 original = local ? transform.localPosition : transform.position;
		Vector3 start = TargetVector(args, "position", original, false);
		if (local)
			transform.localPosition = start;
		else
			transform.position = start;
		args["position"] = original;
		Launch(target, args, Kind.Move);
	}

	// "amount" or "x"/"y"/"z": moves by that much from wherever it is.
	public static void MoveBy (GameObject target, Hashtable args) {
		Launch(target, Clean(args), Kind.MoveBy);
	}

	// "amount" or "x"/"y"/"z" in degrees: random turns that die down to the starting rotation.
	public static void ShakeRotation (GameObject target, Hashtable args) {
		Launch(target, Clean(args), Kind.ShakeRotation);
	}

	// Float "from" to "to"; each frame's value goes to the "onupdate" method.
	public static void ValueTo (GameObject target, Hashtable args) {
		Launch(target, Clean(args), Kind.Value);
	}

	// Keys lower-cased, int and double values turned into float.
	static Hashtable Clean (Hashtable args) {
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry entry in args) {
			object value = entry.Value;
			if (value is int || value is double)
				value = Convert.ToSingle(value);
			clean[entry.Key.ToString().ToLowerInvariant()] = value;
		}
		return clean;
	}

	static void Launch (GameObject target, Hashtable args, Kind kind) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.Contains("time") ? (float)args["time"] : 1f;
		tween.delay = args.Contains("delay") ? (float)args["delay"] : 0f;
		tween.isLocal = args.Contains("islocal") && (bool)args["islocal"];
		tween.ease = EaseType.easeOutExpo;
		if (args["easetype"] is EaseType ease)
			tween.ease = ease;
		else if (args["easetype"] is string name)
			tween.ease = (EaseType)Enum.Parse(typeof(EaseType), name, true);
	}

	static Vector3 TargetVector (Hashtable args, string key, Vector3 current, bool scale) {
		if (args[key] is Vector3 vector)
			return vector;
		if (args[key] is Transform transform)
			return scale ? transform.localScale : transform.position;
		if (args.Contains("x"))
			current.x = (float)args["x"];
		if (args.Contains("y"))
			current.y = (float)args["y"];
		if (args.Contains("z"))
			current.z = (float)args["z"];
		return current;
	}

	// Reads the start values once the delay is over, as the object stands then.
	void Begin () {
		Transform transform = this.transform;
		switch (kind) {
		case Kind.Scale:
			from = transform.localScale;
			to = TargetVector(args, "scale", from, true);
			break;
		case Kind.Move:
			from = isLocal ? transform.localPosition : transform.position;
			to = TargetVector(args, "position", from, false);
			break;
		case Kind.MoveBy:
		case Kind.ShakeRotation:
			from = kind == Kind.MoveBy ? Vector3.zero : transform.localEulerAngles;
			to = TargetVector(args, "amount", Vector3.zero, false);
			break;
		case Kind.Value:
			from = new Vector3((float)args["from"], 0f, 0f);
			to = new Vector3((float)args["to"], 0f, 0f);
			break;
		}
		if (args.Contains("speed")) {
			float distance = kind == Kind.ShakeRotation ? to.magnitude : Vector3.Distance(from, to);
			time = distance / (float)args["speed"];
		}
	}

	void Update () {
		if (!started) {
			delay -= Time.deltaTime;
			if (delay > 0f)
				return;
			started = true;
			Begin();
		}
		running += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(running / time) : 1f;
		Apply(t);
		if (kind == Kind.Value)
			Callback("onupdate", value);
		if (t < 1f)
			return;
		Callback("oncomplete", null);
		if (this != null)
			Destroy(this);
	}

	void Apply (float t) {
		Transform transform = this.transform;
		float e = Ease(ease, t);
		switch (kind) {
		case Kind.Scale:
			transform.localScale = from + (to - from) * e;
			break;
		case Kind.Move:
			if (isLocal)
				transform.localPosition = from + (to - from) * e;
			else
				transform.position = from + (to - from) * e;
			break;
		case Kind.MoveBy:
			Vector3 now = to * e;
			transform.Translate(now - moved);
			moved = now;
			break;
		case Kind.ShakeRotation:
			float left = 1f - t;
			transform.localEulerAngles = from + new Vector3(Shake(to.x * left), Shake(to.y * left), Shake(to.z * left));
			break;
		case Kind.Value:
			value = from.x + (to.x - from.x) * e;
			break;
		}
	}

	static float Shake (float amount) {
		return amount * (float)(shakeRandom.NextDouble() * 2.0 - 1.0);
	}

	// Calls the method named under key on "<key>target", by default the tweened object.
	void Callback (string key, object argument) {
		if (!(args[key] is string method))
			return;
		GameObject target = args.Contains(key + "target") ? (GameObject)args[key + "target"] : gameObject;
		if (target == null)
			return;
		target.SendMessage(method, argument, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease (EaseType ease, float t) {
		switch (ease) {
		case EaseType.easeInCubic:
			return t * t * t;
		case EaseType.easeOutQuart:
			t -= 1f;
			return 1f - t * t * t * t;
		case EaseType.easeOutExpo:
			return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		case EaseType.easeOutElastic:
			if (t <= 0f || t >= 1f)
				return t <= 0f ? 0f : 1f;
			const float p = 0.3f;
			return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - p / 4f) * (2f * Mathf.PI) / p) + 1f;
		default:
			return t;
		}
	}
}
