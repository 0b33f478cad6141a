/*
 * Floats a bonus label 300 units upward over two seconds when enabled, then destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusController : MonoBehaviour {
	public Text textCoin;
	
	void OnEnable () {
		if (this.gameObject)
			LeanTween.moveLocalY (this.gameObject, 300f, 2f)
				.setOnComplete (() => {
					if (this.gameObject)
						Destroy (this.gameObject);
				});
	}
}
