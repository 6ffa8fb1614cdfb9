/*
 * On wake, sets this object's AudioSource volume, if it has one, from the saved "sound"
 * preference.
 */
using UnityEngine;

public class SoundController1 : MonoBehaviour {

    // Use this for initialization
    void Awake () {
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound");
        }
        

    }
	
	void Start () {

	
	}
    void Update()
    {

    }
}
