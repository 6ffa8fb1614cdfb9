/*
 * Holds the sound-effect and music switches as static ints, where 1 means on. Awake loads them
 * from PlayerPrefs when the keys exist. Each toggle method saves the opposite of its current
 * value.
 */
using UnityEngine;

public class MyAudioSettings : MonoBehaviour
{

    public static int background = 1;
    public static int soundEffects = 1;

    void Awake()
    {
        AudioListener.volume = 0;
        if (PlayerPrefs.HasKey("SFX"))
        {
            soundEffects = PlayerPrefs.GetInt("SFX");
        }
        if (PlayerPrefs.HasKey("BackgroundSound"))
        {
            background = PlayerPrefs.GetInt("BackgroundSound");
        }
        AudioListener.volume = 1;
    }

    public static int ToggleSaveSoundEffectsSettings()
    {
        // Stores 1 minus the current value, so 1 becomes 0 and 0 becomes 1. The static field
        // itself is left as is, so callers assign the returned value.
        PlayerPrefs.SetInt("SFX", 1 - soundEffects);
        PlayerPrefs.Save();
        return PlayerPrefs.GetInt("SFX");
    }
    public static int ToggleSaveBackgroundSoundSettings()
    {
        PlayerPrefs.SetInt("BackgroundSound", 1 - background);
        PlayerPrefs.Save();

        return PlayerPrefs.GetInt("BackgroundSound");
    }
}
