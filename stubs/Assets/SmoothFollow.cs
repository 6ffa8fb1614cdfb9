// Replacement for the standard assets' follow camera (third-party asset).
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float damping = 3;

	void LateUpdate () {
		if (!target) return;
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, Time.deltaTime * damping);
		transform.LookAt(target);
	}
}
