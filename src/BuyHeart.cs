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
		// Button i is level i + 1, as LoadData lays them out.
		LoadData.instance.Drag_Level [level - 1].AutoClickLevel ();
	}
}
