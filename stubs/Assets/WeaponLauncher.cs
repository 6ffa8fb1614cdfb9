// Replacement for the weapon system asset's launcher (third-party asset).
using UnityEngine;

public class WeaponLauncher : MonoBehaviour {

	public int Ammo = 10;
	public float FireRate = 0.5f;
	public int Damage = 20;
	public GameObject Owner;

	void Start () {
		if (!Owner) Owner = transform.root.gameObject;
	}

	public void Shoot () {
		if (Ammo <= 0) return;
		Ammo--;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit)) {
			DamageManager dm = hit.collider.GetComponentInParent<DamageManager>();
			if (dm) dm.ApplyDamage(Damage, Owner);
		}
	}
}
