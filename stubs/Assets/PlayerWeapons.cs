// Replacement for the commando kit's weapon switcher (third-party asset).
using UnityEngine;
using System.Collections;

public class PlayerWeapons : MonoBehaviour {

	public GameObject[] weaponOrder;
	public int currentWeapon;
	public int backupWeapon;

	// There is no draw animation here, so showAnimation changes nothing.
	public IEnumerator SelectWeapon (int index, bool showAnimation) {
		weaponOrder[currentWeapon].SetActive(false);
		weaponOrder[index].SetActive(true);
		currentWeapon = index;
		yield break;
	}
}
