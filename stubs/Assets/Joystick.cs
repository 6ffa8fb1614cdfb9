// Replacement for the standard assets' on-screen joystick (third-party asset).
using UnityEngine;

public class Joystick : MonoBehaviour {

	public Rect touchZone = new Rect(0, 0, 400, 400);
	[HideInInspector]
	public Vector2 position;

	// -1 to 1 on each axis from the stick's centre, in screen pixels with y from the bottom.
	void Update () {
		foreach (Touch touch in Input.touches) {
			if (touchZone.Contains(touch.position)) {
				Vector2 p = touch.position - touchZone.center;
				position = new Vector2(Mathf.Clamp(p.x / (touchZone.width / 2), -1, 1), Mathf.Clamp(p.y / (touchZone.height / 2), -1, 1));
				return;
			}
		}
		position = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
	}
}
