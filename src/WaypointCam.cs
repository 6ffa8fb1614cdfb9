/*
 * Publishes this object's children, in order, as the static waypoints; the list is empty before
 * any Awake.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {

	public static Transform[] waypoints = new Transform[0];

	void Awake () {
		waypoints = new Transform[transform.childCount];
		for (int i = 0; i < waypoints.Length; i++) {
			waypoints[i] = transform.GetChild(i);
		}
	}
}
