// Replacement for the commando kit's camera kick on the main camera (third-party asset).
using UnityEngine;

public class CameraKick : MonoBehaviour {

	public GameObject weaponObj;
}
