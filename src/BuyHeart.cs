using UnityEngine;

/// <summary>
/// Heart popup on the map; once a heart is earned it opens the level the player wanted.
/// </summary>
public class BuyHeart : MonoBehaviour {

	public static BuyHeart intance;

	void Awake () {
		intance = this;
	}

	public void showLevel (int level) {
		gameObject.SetActive (false);
		foreach (DragSelectLevel button in LoadData.instance.Drag_Level) {
			if (button.idLevel == level) {
				button.AutoClickLevel ();
				break;
			}
		}
	}
}
