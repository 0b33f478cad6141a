using UnityEngine;

/// <summary>
/// Restaurant 2 ingredient buttons that the new-ingredient animation points at.
/// </summary>
public class FoodManage2 : MonoBehaviour {

	public static FoodManage2 instance;
	public GameObject taco;
	public GameObject meat;

	void Awake () {
		instance = this;
	}
}
