/*
 * Writes the time since the level loaded, as formatted by LevelControl, into the clear text or the
 * failed text, whichever method is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameScores : MonoBehaviour {

	public Text clearTimeText;
	public Text failedTimeText;
	public static GameScores instance;

	void Awake () {
		instance = this;
	}

	public void UpdateComplete () {
		clearTimeText.text = LevelControl.instance.GetTimeString(Time.timeSinceLevelLoad);
	}

	public void UpdateFailed () {
		failedTimeText.text = LevelControl.instance.GetTimeString(Time.timeSinceLevelLoad);
	}
}
