/*
 * Spins the object about its Y axis at speed degrees per second.
 */
using UnityEngine;

public class camRot : MonoBehaviour {

	public float speed = 10;

	void Update () {
		transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}
