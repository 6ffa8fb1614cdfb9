// Replacement for the flight asset's death handler (third-party asset).
using UnityEngine;

public class FlightOnDead : MonoBehaviour {

	public void OnDead (GameObject killer) {
		print(gameObject.name + " destroyed by " + (killer ? killer.name : "nothing"));
	}
}
