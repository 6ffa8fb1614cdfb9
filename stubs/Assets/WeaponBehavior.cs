// Replacement for the commando kit's per-weapon stats (third-party asset).
using UnityEngine;

public class WeaponBehavior : MonoBehaviour {

	public static bool actionOn;
	public bool haveWeapon;
	public int ammo;
	public int bulletsLeft;
	public int bulletsPerClip;
	public int bulletsToReload;
	public float damage;
}
