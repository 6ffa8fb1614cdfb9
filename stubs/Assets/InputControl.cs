// Replacement for the commando kit's input hub (third-party asset).
using UnityEngine;

public class InputControl : MonoBehaviour {

	public static InputControl instance;
	public static bool isPickable;
	public float moveX;
	public float moveY;
	public bool lockControls;
	public bool selectNextPress;

	void Awake () {
		instance = this;
	}

	// PickUpButtonStatic broadcasts these on the player while a pickup is in reach.
	void enablePickUp () {
		isPickable = true;
	}

	void disablePickUp () {
		isPickable = false;
	}
}
