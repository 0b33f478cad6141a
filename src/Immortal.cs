/*
 * Keeps one sound controller alive across scenes. The first enabled instance sets the mixer's
 * isSound parameter to 0 and survives scene loads, and later copies destroy themselves. MuteSound
 * sets the parameter to -80 and UnmuteSound sets it back to 0.
 */
using UnityEngine;
using UnityEngine.Audio;

public class Immortal : MonoBehaviour {
	//Singleton of this class
	public static Immortal instance = null;
	//The audio mixer component of the editor so that the music settings can be changed
	[SerializeField]AudioMixer _audioMixed;


	float unmute = 0f;
	float mute = -80f;

	string sound = "isSound";


	private void OnEnable()
	{
		if (instance == null)
		{
			instance = this;
			_audioMixed.SetFloat (sound, unmute);
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

    public void MuteSound()
    {
		_audioMixed.SetFloat (sound, mute);
    }

	public void UnmuteSound()
    {
		_audioMixed.SetFloat (sound, unmute);
    }
}
