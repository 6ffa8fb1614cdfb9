/*
 * Counts a bomb clock down once a second on a minutes slider and a seconds slider, after
 * registering with GUIUpdatePlayMode. At zero seconds a minute is borrowed, so 1:00 becomes 0:59.
 * Reaching 0:00 fails the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour {

	public Slider minutClock;
	public Slider secondClock;

	void Start () {
		GUIUpdatePlayMode.instance.countDown = this;
		GUIUpdatePlayMode.instance.enableBombTimer = true;
		InvokeRepeating("Tick", 1, 1);
	}

	void Tick () {
		// A finished level stops the clock.
		if (LevelControl.instance.gameStatus == GameStatus.Clear || LevelControl.instance.gameStatus == GameStatus.Failed) {
			CancelInvoke("Tick");
			return;
		}
		if (secondClock.value > 0) {
			secondClock.value--;
		} else if (minutClock.value > 0) {
			minutClock.value--;
			secondClock.value = 59;
		}
		if (minutClock.value <= 0 && secondClock.value <= 0) {
			CancelInvoke("Tick");
			LevelControl.instance.GameStatusChange(GameStatus.Failed);
		}
	}
}
