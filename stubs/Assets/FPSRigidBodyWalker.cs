// Replacement for the commando kit's player walker (third-party asset).
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour {

	public bool crouched;
	public float speed = 4;

	void FixedUpdate () {
		InputControl input = InputControl.instance;
		if (!input.lockControls) {
			transform.Translate(new Vector3(input.moveX, 0, input.moveY) * speed * Time.fixedDeltaTime);
		}
	}
}
