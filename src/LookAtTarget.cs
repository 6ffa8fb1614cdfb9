/*
 * Rotates this object about the vertical so that its back faces the current target at its own
 * height. If no targets are assigned, it uses the Player-tagged object.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {
    public Transform[] target;
    int index=0;
	// Update is called once per frame
	void Update () {
        // A destroyed or empty entry is skipped for one frame. The index wraps with modulo, so
        // with 3 targets it goes from 2 back to 0.
        if (!target[index])
	    {
            index = (index+1) % target.Length;
            return;
	    }
        transform.rotation = Quaternion.FromToRotation(-Vector3.forward, (new Vector3(target[index].position.x, transform.position.y, target[index].position.z) - transform.position).normalized);
    }

    void Awake() {
        if (target.Length <= 0)
        {
            target = new Transform[1];
            target[0]= GameObject.FindGameObjectWithTag("Player").transform;
        }
    }
}
