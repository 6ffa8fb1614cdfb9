using UnityEngine;

/// <summary>
/// Plays or stops this object's AudioSource once on wake, from the saved "sound" flag; it is never
/// rechecked afterward.
/// </summary>
public class soundController : MonoBehaviour
{
    void Awake()
    {
        // A missing "sound" key counts as on, so a fresh install starts with sound.
        if (PlayerPrefs.GetInt("sound", 1) == 1)//sound on
        {
            GetComponent<AudioSource>().Play();
        }//sound on

        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
	    
    }

}
