using UnityEngine;

public class AnimationSpeedVariation : MonoBehaviour {

	public Animation[] animationObjs;
	public float minSpeed;
	public float maxSpeed = 1.0f;
	public AnimationClip animationClip;

	// Use this for initialization
	void Start () {

		foreach (Animation animationObj in animationObjs) {
			// Each Animation gets its own random speed between minSpeed and maxSpeed. The clip
			// must exist by name on every one.
			animationObj[animationClip.name].speed = Random.Range(minSpeed, maxSpeed);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
