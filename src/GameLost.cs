using UnityEngine;

/// <summary>
/// The lose popup of a restaurant.
/// </summary>
public class GameLost : MonoBehaviour {

	// Set when the level is lost by a mistake (burnt or binned food, an unserved customer) rather
	// than by missing the goal.
	public static bool errorPlay;
}
