// Replacement for the commando kit's throwing weapon (third-party asset).
using UnityEngine;

public class ThrowWeapon : MonoBehaviour {

	public GameObject otherObject;
}
