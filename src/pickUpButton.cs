using UnityEngine;

public class pickUpButton : MonoBehaviour {

	public Transform playerCamera;//our player camera reference
	GameObject button;//reference to the button go
	float dist;//distance between our button and our player camera

	void Start () {
		button = transform.GetChild(0).gameObject;//get a reference to the button
		button.SetActive(false);//automatically turn off the button

	}
	
	/// <summary>
	/// The child button shows only while the camera is closer than 5 units. A click on that child's
	/// collider sends PickUpItem upward from the button's parent.
	/// </summary>
	void Update () {
		//force the button to always face our camera
		transform.LookAt(playerCamera.position);
		//turn on the icon if our player is close
		//we are calculating the distance between our button
		//and the camera using Unity's Vector3.Distance method
		dist = Vector3.Distance(transform.position, playerCamera.position);
		//if the player is less than 5 units away from the button
		//we want to turn the icon on
		if(dist < 5){
			button.SetActive(true);
		}else{
			button.SetActive(false);
		}
		//check if the player is clicking the screen on PC
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//if we hit something
			if(Physics.Raycast(ray, out hit)){
				//is what we hit the actual button?
				if(hit.collider.transform == button.transform){
					// The hit collider is the child button, so its parent is this object.
					// DontRequireReceiver avoids an error when nothing handles PickUpItem.
					hit.collider.transform.parent.SendMessageUpwards("PickUpItem", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
