using UnityEngine;

/// <summary>
/// Plays the music and the sound effects by clip name, while their saved settings are on. Kept
/// across scenes.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public AudioSource musicSource;
    public AudioSource sfxSource;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
        sfxSource = gameObject.AddComponent<AudioSource>();
    }

    public void playMusic(string clipName)
    {
        musicSource.clip = Resources.Load<AudioClip>(clipName);
        musicSource.Stop();
        UpdateAudioStatus();
    }

    public void playSFX(string clipName)
    {
        if (PlayerPrefsManager.GetSfxStatus())
        {
            sfxSource.clip = Resources.Load<AudioClip>(clipName);
            sfxSource.Play();
        }
    }

    /// <summary>
    /// Applies the saved settings: music plays only while it is on.
    /// </summary>
    public void UpdateAudioStatus()
    {
        if (!PlayerPrefsManager.GetMusicStatus())
        {
            musicSource.Stop();
        }
        else if (!musicSource.isPlaying)
        {
            musicSource.Play();
        }
    }
}
