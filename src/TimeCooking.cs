using UnityEngine;

/// <summary>
/// A restaurant 1 cooking clock. Declarations only for now.
/// </summary>
public class TimeCooking : MonoBehaviour {

	// Seconds the clock takes to fill.
	public float _timeNum;
}
