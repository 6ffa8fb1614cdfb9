/*
 * Each frame moves the object forward and turns it, from the joystick axes or from calibrated
 * tilt. With the defaults, y 0.5 gives 30 units a second and a negative y gives speedmin. The
 * static moving flag marks a positive y.
 */
using UnityEngine;

public class HeliController : MonoBehaviour {

	public float speedmax = 60;
	public float speedmin = 0;
	public float turnSpeed = 60;
	public bool JoyStickControl;
	public static bool moving;

	void Update () {
		Vector3 input = JoyStickControl ? new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0) : AccelerometerCalibrator.CalliberatedInput;
		// Pitching forward speeds up from speedmin to speedmax; rolling turns.
		float pitch = Mathf.Clamp01(input.y);
		moving = pitch > 0;
		transform.Translate(Vector3.forward * Mathf.Lerp(speedmin, speedmax, pitch) * Time.deltaTime);
		transform.Rotate(0, Mathf.Clamp(input.x, -1, 1) * turnSpeed * Time.deltaTime, 0);
	}

	void OnDestroy () {
		moving = false;
	}
}
