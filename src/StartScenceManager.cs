/*
 * Activates every object in startObjects when StartNow is called on the last-awakened instance.
 */
using UnityEngine;

public class StartScenceManager : MonoBehaviour {

	public GameObject[] startObjects;
	public static StartScenceManager instance;

	void Awake () {
		instance = this;
	}

	public void StartNow () {
		for (int i = 0; i < startObjects.Length; i++) {
			startObjects[i].SetActive(true);
		}
	}
}
