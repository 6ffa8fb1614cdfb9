// Replacement for the standard assets' look-at camera (third-party asset).
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {

	public Transform target;
	public float damping = 6;

	void LateUpdate () {
		if (!target) return;
		Quaternion wanted = Quaternion.LookRotation(target.position - transform.position);
		transform.rotation = Quaternion.Lerp(transform.rotation, wanted, Time.deltaTime * damping);
	}
}
