// Replacement for the commando kit's player health (third-party asset).
using UnityEngine;

public class FPSPlayer : MonoBehaviour {

	public float hitPoints = 100;
	public float maximumHitPoints = 100;
	public bool zoomed;
}
