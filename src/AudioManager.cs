/*
 * Holds the game's music and sound-effect sources and their clips behind a static handle set in
 * Awake. Music and effects use separate sources, so starting the ski or landing sound swaps only
 * the effect clip and leaves the music playing.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager manager;

    public AudioSource musicSource;
    public AudioSource soundSource;
    public AudioClip victoryMusic;
    public AudioClip skiSound;
    public AudioClip landingSound;

    void Awake()
    {
        manager = this;
    }

    public void VictoryMusic()
    {
        musicSource.clip = victoryMusic;
        musicSource.Play();
    }
    public void StopMusic()
    {
        musicSource.Stop();
    }
    public void StartSkiSound()
    {
        soundSource.clip = skiSound;
        soundSource.Play();
    }
    public void StartLandingSound()
    {
        soundSource.clip = landingSound;
        soundSource.Play();
    }
    public void StopSound()
    {
        soundSource.Stop();
    }
}
