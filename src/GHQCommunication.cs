/*
 * Keeps the last-awakened instance so that other code can pause or resume the radio AudioSource on
 * its object.
 */
using UnityEngine;

public class GHQCommunication : MonoBehaviour {

	public static GHQCommunication instance;
	AudioSource radio;

	void Awake () {
		instance = this;
		radio = GetComponent<AudioSource>();
	}

	public void PauseGHQ (bool pause) {
		if (pause) {
			radio.Pause();
		} else {
			radio.UnPause();
		}
	}
}
