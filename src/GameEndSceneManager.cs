/*
 * Runs the ending on the last-awakened instance: it shows endScene and locks the controls. After
 * duration seconds, 10 by default, it reports the mission complete.
 */
using UnityEngine;

public class GameEndSceneManager : MonoBehaviour {

	public GameObject endScene;
	public float duration = 10;
	public static GameEndSceneManager instance;

	void Awake () {
		instance = this;
	}

	public void StartEndScene () {
		endScene.SetActive(true);
		InputControl.instance.lockControls = true;
		Invoke("EndScene", duration);
	}

	void EndScene () {
		MissionCompletionHandler.instance.MissionComplete();
	}
}
