using UnityEngine;

public class AutoClimbStairs : MonoBehaviour {

	bool climbNow;
	SmoothMouseLook sml;
	float rotationY;

	// Use this for initialization
	void Start () {
		//get the smoothmouselook from the camera holder (maincamera's parent)
		sml = Camera.main.transform.parent.GetComponent<SmoothMouseLook>();
	}
	
	// Update is called once per frame
	void Update () {
		if(climbNow == true){
			InputControl.instance.moveY = 1f;
		}
	}


	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") {
			climbNow = true;
			//move forward
			InputControl.instance.moveY = 1f;
			rotationY = sml.rotationY;
			// The pitch is forced to 85 while inside the trigger. The previous value is saved so
			// exit can restore it.
			sml.rotationY = 85f;
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (col.tag == "Player")
			InputControl.instance.moveY = 1f;
	}

	void OnTriggerExit(Collider col)
	{
		// The player's exit restores the saved pitch and stops forward input.
		if (col.tag == "Player") {
			climbNow = false;
			sml.rotationY = rotationY;
			InputControl.instance.moveY = 0f;
		}
	}
}
