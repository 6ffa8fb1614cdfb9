using UnityEngine;
using System.Collections.Generic;

public class InstructionsManager : MonoBehaviour {

	// Seconds (unscaled, so also while paused) an instruction shows before the next waiting one replaces it; the last stays up.
	public float showTime = 4f;
	Queue<string> waiting = new Queue<string>();
	string showing;
	float shownAt;

	public void ShowInstruction (string id) {
		if (showing != null) {
			waiting.Enqueue(id);
		} else {
			Show(id);
		}
	}

	public void StopInstructions () {
		waiting.Clear();
		Show(null);
	}

	void Update () {
		if (waiting.Count > 0 && Time.unscaledTime - shownAt >= showTime) {
			Show(waiting.Dequeue());
		}
	}

	// Instructions are the children named by their id; the radio child is left alone.
	void Show (string id) {
		showing = id;
		shownAt = Time.unscaledTime;
		foreach (Transform child in transform) {
			if (!child.GetComponent<GHQCommunication>()) {
				child.gameObject.SetActive(child.name == id);
			}
		}
	}
}
