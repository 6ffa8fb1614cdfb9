/*
 * Turns this object toward its target every frame, using the Player-tagged object when no target
 * is set.
 */
using UnityEngine;

public class LookAtTargetSimple : MonoBehaviour {

    public Transform target;
	void Start() {
        if (!target) target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update () {
	    transform.LookAt(target);
	}

}
