/*
 * Keeps one audio object across scene loads and publishes it as Instance in Awake. Each frame it
 * mutes music when key_music is 0, and button sounds play only when key_sound is 1.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static AudioController Instance;
    public AudioSource music;
    public AudioSource sound;
    public AudioClip soundButton;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        music.mute = GameManager.key_music == 0;
    }

    public void SoundButtonAll()
    {
        if (GameManager.key_sound == 1)
        {
            sound.clip = soundButton;
            sound.Play();
        }
    }
}
