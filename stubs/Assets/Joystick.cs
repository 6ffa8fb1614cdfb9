// Replacement for the standard assets' on-screen joystick (third-party asset).
using UnityEngine;

public class Joystick : MonoBehaviour {

	public Rect touchZone = new Rect(0, 0, 400, 400);
	[HideInInspector]
	public Vector2 position;
	int finger = -1;

	// -1 to 1 on each axis from the stick's centre, in screen pixels with y from the bottom. The finger
	// that began on the stick drives it until it ends, and gives ±1 at or past its edge.
	void Update () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && touchZone.Contains(touch.position)) {
				finger = touch.fingerId;
			} else if (touch.phase == TouchPhase.Began && touch.fingerId == finger) {
				finger = -1;
			}
			if (touch.fingerId == finger) {
				Vector2 p = touch.position - touchZone.center;
				position = new Vector2(Mathf.Clamp(p.x / (touchZone.width / 2), -1, 1), Mathf.Clamp(p.y / (touchZone.height / 2), -1, 1));
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					finger = -1;
				}
				return;
			}
		}
		position = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
	}
}
