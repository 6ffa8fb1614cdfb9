/*
 * Reports tilt relative to the pose stored by the last Calliberate call; before any call, it
 * reports raw acceleration.
 */
using UnityEngine;

public static class AccelerometerCalibrator {

	static Vector3 neutral;

	public static Vector3 CalliberatedInput {
		get { return Input.acceleration - neutral; }
	}

	public static void Calliberate () {
		neutral = Input.acceleration;
	}
}
