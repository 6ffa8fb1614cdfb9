/*
 * Each frame, sets isGamePadStatus when the game pad switch is on and any joystick has a non-empty
 * name.
 */
using UnityEngine;

public class PlayerControlsSwitch : MonoBehaviour {

	public static bool isGamePadStatus;

	void Update () {
		bool connected = false;
		string[] names = Input.GetJoystickNames();
		for (int i = 0; i < names.Length; i++) {
			if (names[i] != string.Empty) {
				connected = true;
			}
		}
		isGamePadStatus = GUIEvents.SwitchGamePadOn && connected;
	}
}
