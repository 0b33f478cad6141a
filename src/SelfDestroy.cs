/*
 * Destroys its own game object `time` seconds after Start, first setting any attached audio source
 * to the sound volume.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{

    // Use this for initialization
    public float time;
    AudioSource audio;
    void Start()
    {
        audio = gameObject.GetComponent<AudioSource>();
        if (audio)
        {
            audio.volume = SettingSoundMusic.volumSound;
        }
        Invoke("destroy", time);
    }

    void destroy()
    {

        Destroy(gameObject);
    }
}
