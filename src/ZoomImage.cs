/*
 * Each time the object is enabled, it pulses its scale up to 1.05 and back to normal.
 */
using UnityEngine;

public class ZoomImage : MonoBehaviour {


	// Use this for initialization
	void OnEnable () {
		LeanTween.scale (gameObject, new Vector3 (1.05f, 1.05f, 1.0f), 0.25f).setEase (LeanTweenType.easeInBack).setOnComplete (() => {
			
			LeanTween.scale(gameObject, Vector3.one, 0.25f).setEase(LeanTweenType.easeOutBack);
			
		});
	}

	void Start () {
	}
}
