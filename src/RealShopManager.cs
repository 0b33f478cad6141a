using UnityEngine;

public class RealShopManager : MonoBehaviour {
	

	/// <summary>
	/// Only opens the external page. No game state changes.
	/// </summary>
	public void SendToShop() {
		Application.OpenURL ("https://shop.example/stores/merch");
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
