using UnityEngine;

/// <summary>
/// Plays the music and the sound effects; reached through the static instance.
/// </summary>
public class SoundController : MonoBehaviour {

    public static SoundController instance;

    public AudioSource music;
    public AudioSource sound;

    void Awake ()
    {
        instance = this;
    }

    public void StopMusic ()
    {
        music.Stop();
    }

    public void StopSound ()
    {
        sound.Stop();
    }
}
