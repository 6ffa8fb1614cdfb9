using UnityEngine;
using UnityEngine.UI;

public class FadeInOut_new : MonoBehaviour {

	public float fadeTime = 1;
	Image image;
	float t;

	void Awake () {
		image = GetComponent<Image>();
	}

	void OnEnable () {
		t = 0;
	}

	// Goes to black over the first half of fadeTime and back over the second.
	void Update () {
		t += Time.deltaTime;
		image.color = new Color(0, 0, 0, Mathf.PingPong(t * 2 / fadeTime, 1));
	}
}
