// Replacement for the commando kit's enemy soldier AI (third-party asset).
using UnityEngine;

public class EnemyAI : MonoBehaviour {

	public Transform Player;
	public bool goneOffline;
	public float attackDistance = 30;

	void Awake () {
		if (!Player) Player = GameObject.FindWithTag("Player").transform;
	}

	// Engaging: online and the player within attackDistance.
	public bool amIActive () {
		return isActiveAndEnabled && !goneOffline
			&& Vector3.Distance(transform.position, Player.position) < attackDistance;
	}

	public void UpdateRespawn () {
		goneOffline = false;
		enabled = true;
	}
}
