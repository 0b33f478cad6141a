using UnityEngine;

/// <summary>
/// The star that flies from a collected coin to the top bar. It sits as the first child of the
/// effect that CoinsEffect instantiates; the whole effect is destroyed when the star arrives.
/// </summary>
public class StarEffect : MonoBehaviour {

	// Set by CoinsEffect right after the effect is instantiated.
	public GameObject _target;

	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash ("position", _target.transform.position, "islocal", false, "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "onComplete", "oncompletetarget", gameObject));
	}

	void onComplete () {
		Destroy (transform.parent != null ? transform.parent.gameObject : gameObject);
	}
}
