// Replacement for the commando kit's mouse look on the camera holder (third-party asset).
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour {

	public float rotationX;
	public float rotationY;

	void Update () {
		transform.localRotation = Quaternion.Euler(-rotationY, rotationX, 0);
	}
}
