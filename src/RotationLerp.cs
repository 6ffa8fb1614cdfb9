/*
 * Moves its transform toward facing a target and toward the target's position plus camOffset,
 * easing by turnSpeed and targetMoveSpeed.
 */
using UnityEngine;

public class RotationLerp: MonoBehaviour {
  public float turnSpeed{get;set;}
  public Vector3 camOffset{get;set;}
  public float targetMoveSpeed{get;set;}

	// Use this for initialization
	void Start(){}
	// Update is called once per frame
	void Update(){}

  private void lookTarget(Transform _lookTarget){
    Quaternion newRotation = Quaternion.LookRotation(_lookTarget.position - transform.position);
    // The fractions are not scaled by time, so 0.5 covers half the remaining gap on each call.
    transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, this.turnSpeed);
    transform.position=Vector3.Lerp(transform.position, _lookTarget.position + this.camOffset, this.targetMoveSpeed);
  }
}
