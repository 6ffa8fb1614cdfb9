using UnityEngine;

public class InstructionsManager : MonoBehaviour {

	// Instructions are the children named by their id; the radio child is left alone.
	public void ShowInstruction (string id) {
		foreach (Transform child in transform) {
			if (!child.GetComponent<GHQCommunication>()) {
				child.gameObject.SetActive(child.name == id);
			}
		}
	}

	public void StopInstructions () {
		ShowInstruction(null);
	}
}
