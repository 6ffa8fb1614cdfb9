/*
 * Resets time scale to 1 and the physics step to 0.02 seconds when this object wakes.
 */
using UnityEngine;

public class MenuTimeScale : MonoBehaviour {


	void Awake() {
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
	}
	void Start () {
	
	}
	
}
