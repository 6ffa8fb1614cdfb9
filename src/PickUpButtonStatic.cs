using UnityEngine;

public class PickUpButtonStatic : MonoBehaviour {

	GameObject pickableObject;

	void Start () {
	
	}
	
	void Update () {

		//a spherecast is a laser whose width can chosen. Minus hitting one particular object, it behaves like a raycast
		//and so a raycast can be used if a 'thicker ray' isn't required
		RaycastHit[] hit = Physics.SphereCastAll (new Ray( Camera.main.transform.position, Camera.main.transform.forward), 2, 2);
		// -1 marks that no collider tagged PickUp was hit.
		int n = -1;
		//look for the first pickup among the hits
		for (int i = 0; i < hit.Length; i++) {
			//if the item hit is a pickup then we break the loop and 'set n' as this index
			if(hit[i].collider.gameObject.tag == "PickUp"){
				n = i; 
				break;}
		}

		//if we've got an object actually hit
		if (n != -1) {
			if (hit [n].collider.gameObject.tag == "PickUp") {
				//broadcast that you can pickup this object
				gameObject.BroadcastMessage ("enablePickUp", SendMessageOptions.DontRequireReceiver);
				//assign the object to be store
				pickableObject = hit [n].collider.gameObject;
			} else {
				//else, disable it
				gameObject.BroadcastMessage ("disablePickUp", SendMessageOptions.DontRequireReceiver);
			}
		} else {
			//else, disable it too
			gameObject.BroadcastMessage("disablePickUp", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// pickableObject is never cleared here, so it holds the last pickup seen. It is null only if
	/// no pickup was seen yet.
	/// </summary>
	void PickItem(){
		//finally send the message to pick up the item assigned
		pickableObject.SendMessageUpwards("PickUpItem", SendMessageOptions.DontRequireReceiver);
	}
}
