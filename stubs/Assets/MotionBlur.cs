// Replacement for the standard assets' motion blur image effect (third-party asset).
using UnityEngine;

public class MotionBlur : MonoBehaviour {

	public float blurAmount;
}
