// Replacement for the commando kit's pickup item, used as the bomb kit (third-party asset).
using UnityEngine;

public class DrinkPickup : MonoBehaviour {

	public static bool canPlaceBomb;

	// a level's kit is not picked yet
	void Awake () {
		canPlaceBomb = false;
	}

	void PickUpItem () {
		canPlaceBomb = true;
		Destroy(gameObject);
	}
}
