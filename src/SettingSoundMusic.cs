using UnityEngine;

/// <summary>
/// Sound setting: the volume every game sound plays at (0 is silent).
/// </summary>
public class SettingSoundMusic : MonoBehaviour {

	public static float volumSound = 1f;
}
