using UnityEngine;

/// <summary>
/// Plays the interface and kitchen sounds. One instance lives through every scene; the clips
/// are loaded from Resources/Sounds by name.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	AudioSource audio;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		audio = GetComponent<AudioSource> ();
		DontDestroyOnLoad (gameObject);
	}

	void Play (string name) {
		if (SettingSoundMusic.volumSound <= 0) {
			return;
		}
		audio.clip = Resources.Load<AudioClip> ("Sounds/" + name);
		audio.loop = false;
		audio.volume = SettingSoundMusic.volumSound;
		audio.Play ();
	}

	/// <summary>
	/// Plays the clip at path on the object's own AudioSource.
	/// </summary>
	public static void PlaySound (GameObject obj, string path) {
		AudioSource source = obj.GetComponent<AudioSource> ();
		source.clip = Resources.Load<AudioClip> (path);
		source.volume = SettingSoundMusic.volumSound;
		source.Play ();
	}

	public void SoundButtonClick () {
		Play ("button_click");
	}

	public void SoundButtonClosed () {
		Play ("button_closed");
	}

	public void Sound_ButtonPlay () {
		Play ("button_play");
	}

	public void Sound_BuyIAP () {
		Play ("buy_iap");
	}

	public void Sound_CollectGem () {
		Play ("collect_gem");
	}

	public void Sound_cash () {
		Play ("cash");
	}

	public void Sound_TapFood () {
		Play ("tap_food");
	}

	public void Sound_Meat () {
		Play ("meat");
	}

	public void Sound_Cheese () {
		Play ("cheese");
	}

	public void Sound_Salad () {
		Play ("salad");
	}

	public void Sound_Dish () {
		Play ("dish");
	}

	public void Sound_dinkDone () {
		Play ("drink_done");
	}

	public void SoundRecycleBin () {
		Play ("recycle_bin");
	}
}
