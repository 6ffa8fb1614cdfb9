/*
 * Keeps static handles to this object's AudioSource, which carries the background music, and to
 * itself, and checks every playback against the MyAudioSettings flags. OnEnable loads the
 * background flag from PlayerPrefs and then calls BgMusicCheck to play or pause that source. Start
 * checks again and sets the global listener volume to 1. The static helpers let other code play
 * effects without holding a reference, and they do nothing unless soundEffects equals 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlaySound : MonoBehaviour
{
    public AudioClip buttonClickSound;

    /// <summary>
    /// Shared by all instances, so the most recently enabled object's source wins.
    /// </summary>
    static public AudioSource audioEffect = null;

    public static PlaySound instance;
    //REFERENCE to self
    public static PlaySound Click;
    public static bool Done;

    void OnEnable()
    {
        audioEffect = GetComponent<AudioSource>();
        instance = this;
        Click = this;

        // When the key is missing, the value already in MyAudioSettings.background is kept.
        if (PlayerPrefs.HasKey("BackgroundSound"))
        {
            MyAudioSettings.background = PlayerPrefs.GetInt("BackgroundSound");
        }
        BgMusicCheck();
    }

    void Start()
    {
        BgMusicCheck();
        AudioListener.volume = 1;
    }

    public static void PlayEffect(AudioSource audioSrc, AudioClip clip, float volume = 1f, bool loop = false)
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            // With loop set, the clip argument is ignored and the source plays whatever clip it
            // already has.
            if (loop)
                audioSrc.Play();
            else if (clip)
                audioSrc.PlayOneShot(clip, volume);
        }
    }

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
    {
        if (MyAudioSettings.soundEffects == 1 && clip)
            AudioSource.PlayClipAtPoint(clip, position, volume);
    }

    public static void BgMusicCheck()
    {
        if (MyAudioSettings.background == 1)
        {
            if (audioEffect)
                audioEffect.Play();
        }
        else audioEffect.Pause();
    }

    public static void PauseBgMusic()
    {
        audioEffect.Pause();

        // DontRequireReceiver lets this run even if no component on the object handles
        // PauseBGSound.
        instance.SendMessage("PauseBGSound", SendMessageOptions.DontRequireReceiver);
    }

    public void PlayButtonSound()
    {
        if (MyAudioSettings.soundEffects == 1 && buttonClickSound)
            AudioSource.PlayClipAtPoint(buttonClickSound, transform.position, (float)MyAudioSettings.soundEffects);
    }

    /// <summary>
    /// Only refreshes the flags; call BgMusicCheck afterward for the music to follow the new value.
    /// </summary>
    public void UpdateValuesFromPrefs()
    {
        if (PlayerPrefs.HasKey("BackgroundSound"))
        {
            MyAudioSettings.background = PlayerPrefs.GetInt("BackgroundSound");
        }

        if (PlayerPrefs.HasKey("SFX"))
        {
            MyAudioSettings.soundEffects = PlayerPrefs.GetInt("SFX");
        }
    }
}
