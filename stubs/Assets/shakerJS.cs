// Replacement for the camera shaker asset (third-party asset).
using UnityEngine;

public class shakerJS : MonoBehaviour {

	public float shake;
	Vector3 offset;

	// The last offset is taken back first, so other scripts can still move the camera.
	void LateUpdate () {
		transform.localPosition -= offset;
		offset = shake > 0 ? Random.insideUnitSphere * shake * 0.5f : Vector3.zero;
		transform.localPosition += offset;
		shake = Mathf.Max(0, shake - Time.deltaTime);
	}
}
