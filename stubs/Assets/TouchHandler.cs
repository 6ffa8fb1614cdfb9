// Replacement for the touch events asset's handler (third-party asset).
using UnityEngine;

public class TouchHandler : MonoBehaviour {

	public delegate void TouchEvent (int fingerId, Vector2 pos);
	public event TouchEvent onTouchesBegin;
	public event TouchEvent onTouchesEnded;
	public event TouchEvent onTouchesCancelled;
	public event TouchEvent onTouchesMoved;
	public event TouchEvent onTouchesStationary;
	public static bool stimulateMouseTouches;
	static TouchHandler instance;

	public static TouchHandler SharedHandler () {
		if (!instance) instance = FindObjectOfType<TouchHandler>();
		if (!instance) {
			instance = new GameObject("TouchHandler").AddComponent<TouchHandler>();
			DontDestroyOnLoad(instance.gameObject);
		}
		return instance;
	}

	// Positions go out in GUI coordinates, y from the top, as the callers' rects are.
	void Update () {
		foreach (Touch touch in Input.touches) {
			Raise(touch.phase, touch.fingerId, touch.position);
		}
	}

	void Raise (TouchPhase phase, int fingerId, Vector2 screen) {
		TouchEvent e = phase == TouchPhase.Began ? onTouchesBegin
			: phase == TouchPhase.Moved ? onTouchesMoved
			: phase == TouchPhase.Stationary ? onTouchesStationary
			: phase == TouchPhase.Ended ? onTouchesEnded : onTouchesCancelled;
		if (e != null) e(fingerId, new Vector2(screen.x, Screen.height - screen.y));
	}
}
