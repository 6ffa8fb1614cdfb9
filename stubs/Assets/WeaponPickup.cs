// Replacement for the commando kit's weapon pickup (third-party asset).
using UnityEngine;

public class WeaponPickup : MonoBehaviour {

	public WeaponBehavior weapon;

	// the message PickUpButtonStatic and pickUpButton send upwards: the player now has the weapon
	void PickUpItem () {
		weapon.haveWeapon = true;
	}
}
