// Stand-in for the LeanTween tween library: scale and local x/y moves, eased over the frame loop (scaled or unscaled time), with completion callbacks; not the real library.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType {
	linear,
	easeInBack,
	easeOutBack,
	easeInCubic,
	easeInOutSine
}

public class LTDescr {
	internal enum Kind { Scale, MoveLocalX, MoveLocalY }

	internal readonly GameObject target;
	readonly Kind kind;
	readonly Vector3 to;
	readonly float time;
	Vector3 from;
	float passed;
	bool started;
	bool useEstimatedTime;
	LeanTweenType ease = LeanTweenType.linear;
	Action onComplete;

	internal LTDescr (GameObject target, Kind kind, Vector3 to, float time) {
		this.target = target;
		this.kind = kind;
		this.to = to;
		this.time = time;
	}

	public LTDescr setEase (LeanTweenType ease) {
		this.ease = ease;
		return this;
	}

	public LTDescr setOnComplete (Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}

	// True: the tween runs on unscaled time, so it also plays while Time.timeScale is 0.
	public LTDescr setUseEstimatedTime (bool useEstimatedTime) {
		this.useEstimatedTime = useEstimatedTime;
		return this;
	}

	// Advances one frame; true once the tween has reached its end.
	internal bool Step () {
		Transform transform = target.transform;
		if (!started) {
			started = true;
			from = kind == Kind.Scale ? transform.localScale : transform.localPosition;
		}
		passed += useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
		float e = Ease(ease, t);
		if (kind == Kind.Scale) {
			transform.localScale = from + (to - from) * e;
		} else {
			Vector3 position = transform.localPosition;
			if (kind == Kind.MoveLocalX)
				position.x = from.x + (to.x - from.x) * e;
			else
				position.y = from.y + (to.y - from.y) * e;
			transform.localPosition = position;
		}
		return t >= 1f;
	}

	internal void Complete () {
		if (onComplete != null)
			onComplete();
	}

	static float Ease (LeanTweenType ease, float t) {
		const float s = 1.70158f;
		switch (ease) {
		case LeanTweenType.easeInBack:
			return t * t * ((s + 1f) * t - s);
		case LeanTweenType.easeOutBack:
			t -= 1f;
			return t * t * ((s + 1f) * t + s) + 1f;
		case LeanTweenType.easeInCubic:
			return t * t * t;
		case LeanTweenType.easeInOutSine:
			return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
		default:
			return t;
		}
	}
}

public static class LeanTween {
	static LeanTweenRunner runner;

	public static LTDescr scale (GameObject gameObject, Vector3 to, float time) {
		return Add(new LTDescr(gameObject, LTDescr.Kind.Scale, to, time));
	}

	public static LTDescr moveLocalX (GameObject gameObject, float to, float time) {
		return Add(new LTDescr(gameObject, LTDescr.Kind.MoveLocalX, new Vector3(to, 0f, 0f), time));
	}

	public static LTDescr moveLocalY (GameObject gameObject, float to, float time) {
		return Add(new LTDescr(gameObject, LTDescr.Kind.MoveLocalY, new Vector3(0f, to, 0f), time));
	}

	static LTDescr Add (LTDescr tween) {
		if (runner == null) {
			GameObject holder = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			runner = holder.AddComponent<LeanTweenRunner>();
		}
		runner.tweens.Add(tween);
		return tween;
	}
}

// Hidden object whose Update advances every running tween once per frame.
class LeanTweenRunner : MonoBehaviour {
	internal readonly List<LTDescr> tweens = new List<LTDescr>();

	void Update () {
		// Tweens started by a completion callback begin on the next frame.
		foreach (LTDescr tween in tweens.ToArray()) {
			if (tween.target == null) {
				tweens.Remove(tween);
			} else if (tween.Step()) {
				tweens.Remove(tween);
				tween.Complete();
			}
		}
	}
}
