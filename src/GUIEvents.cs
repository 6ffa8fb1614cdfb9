/*
 * Holds the static game pad switch flag and a UI handler that sets CameraClimber.climbNow.
 */
using UnityEngine;

public class GUIEvents : MonoBehaviour {

	public static bool SwitchGamePadOn;

	public void Climb () {
		CameraClimber.climbNow = true;
	}
}
