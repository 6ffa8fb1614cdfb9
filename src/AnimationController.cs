/*
 * Drives an Animator by setting the bool named after the requested AnimationType and clearing the
 * others, unless locked.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	Animator anim;
	public bool locked = false;

	void Start()
	{
		anim = GetComponent<Animator> ();
	}

	public void UpdateAnimation(AnimationType index)
	{

		if (locked == true) return;
		
		// Covers enum values 0 through 7.
		for (int i = 0; i <=  7; i++) {
			var animType = (AnimationType)i;
			anim.SetBool(animType.ToString(), index == animType);
		}
	}
}
