using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The clock on a customer's order banner: it empties over _TimeWait seconds, the time the
/// customer waits (PlayerController), and starts again when ResetTime is set (an order served).
/// </summary>
public class CountTimeOrder : MonoBehaviour {

	public float _TimeWait;
	public bool ResetTime;
	public Image imgTime;
	float _timeWaited;

	void OnEnable () {
		_timeWaited = 0;
		ResetTime = false;
		imgTime.fillAmount = 1;
	}

	void Update () {
		if (ResetTime) {
			ResetTime = false;
			_timeWaited = 0;
		}
		// Frozen in the same tutorials as the customer's own wait.
		if (!TutorialController.isTutorial && !TutorialRes3.isTutorial) {
			_timeWaited += Time.deltaTime;
		}
		imgTime.fillAmount = _TimeWait > 0 ? 1f - _timeWaited / _TimeWait : 1f;
	}
}
