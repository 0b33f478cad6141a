using UnityEngine;

/// <summary>
/// A finished restaurant 1 dish or glass waiting to be served. Declarations only for now.
/// </summary>
public class DragOderFood : MonoBehaviour {

	// Zero means the slot is empty; otherwise the R1 order id (burgers 1-5, hotdogs 6-7, coke 8,
	// fries 9).
	public int idFood;
}
