// Replacement for the flight asset's enemy aircraft AI, here a bomber (third-party asset).
using UnityEngine;

public class AIController : MonoBehaviour {

	public float DistanceAttack = 100;
	WeaponLauncher weapon;
	Transform player;
	float lastShot;

	void Start () {
		weapon = GetComponentInChildren<WeaponLauncher>();
		GameObject p = GameObject.FindWithTag("Player");
		if (p) player = p.transform;
		lastShot = -weapon.FireRate;
	}

	void Update () {
		if (!player || Vector3.Distance(transform.position, player.position) > DistanceAttack) return;
		if (Time.time < lastShot + weapon.FireRate) return;
		weapon.transform.LookAt(player);
		weapon.Shoot();
		lastShot = Time.time;
	}
}
