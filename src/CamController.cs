using UnityEngine;

/// <summary>
/// Tilts the camera with the player's input and moves it back when the helicopter speeds up.
/// </summary>
public class CamController : MonoBehaviour {

	Vector3 rot;
	Vector3 input;
	float temp;
	// Use this for initialization
	void Start () {
		rot=transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		//get input from the player

		input = Application.platform == RuntimePlatform.Android ? AccelerometerCalibrator.CalliberatedInput : new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0);
		if(Application.platform == RuntimePlatform.Android)
		{
			// Scales up Android pitch before clamping, so a smaller device tilt gives the full
			// range.
			input.y = input.y*1.6f;

		}
		input.x = Mathf.Clamp (input.x, -1, 1);
		input.y = Mathf.Clamp (input.y, -1, 1);
			
		

		//calculate rotation
		rot.x=Mathf.LerpAngle(rot.x,input.y*45,Time.deltaTime*1.75f);
		// Full input gives at most 45 degrees pitch, 70 degrees yaw and 50 degrees roll.
		rot.y=Mathf.LerpAngle(rot.y,input.x*70,Time.deltaTime*3/2);
		rot.z=Mathf.LerpAngle(rot.z,input.x*50,Time.deltaTime*3/2);

		//finally set the rotation
		transform.localEulerAngles=rot;

	



		//increase the distance between helicopter and camera if it speeds up

		if (input.y <= -0.35f || input.y >= 0.35f || input.x <= -0.35f || input.x >= 0.35f || HeliController.moving==true || Booster.bst==true) {
			// Moves back in small eased steps and stops once z passes -27.
			if (transform.localPosition.z > -27) {
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, Mathf.Lerp(transform.localPosition.z, (transform.localPosition.z - 2),  Time.deltaTime*3));
			} 
		}else if(input.y > -0.35f && input.y < 0.35f && input.x > -0.35f && input.x < 0.35f && HeliController.moving==false && Booster.bst==false) {
			
				// Input is near the centre and nothing is boosting, so z eases toward temp-3; temp
				// is never assigned here, so this is -3.
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, Mathf.Lerp(transform.localPosition.z, (temp-3), Time.deltaTime));
			} 
		}



	
}
