using UnityEngine;

/// <summary>
/// The scene's background music on its AudioSource; popups pause it and resume it.
/// </summary>
public class BackgroudMusic : MonoBehaviour {

	public static BackgroudMusic Intance;
	public AudioSource audio;
	bool paused;

	void Awake () {
		Intance = this;
		if (audio == null) {
			audio = GetComponent<AudioSource> ();
		}
	}

	void OnEnable () {
		PlayMusic ();
	}

	public void PlayMusic () {
		audio.volume = SettingSoundMusic.volumSound;
		audio.loop = true;
		if (paused) {
			audio.UnPause ();
		} else {
			audio.Play ();
		}
		paused = false;
	}

	public void PauseMusic () {
		audio.Pause ();
		paused = true;
	}
}
