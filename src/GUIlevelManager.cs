using UnityEngine;

public class GUIlevelManager : MonoBehaviour {

	public static GUIlevelManager instance;
	public int selectedLevel = 1;

	void Awake () {
		instance = this;
	}

	public void SelectLevel (int level) {
		selectedLevel = level;
	}

	// Level N is build index N + 1; only levels up to one past the last cleared are unlocked.
	public AsyncOperation loadSelectedLevel () {
		if (selectedLevel > PlayerPrefs.GetInt("currentLevel", 0) + 1) {
			return null;
		}
		LevelController.instance.LoadEnvPlusLevel(selectedLevel + 1);
		return LevelController.instance.loadingObj;
	}
}
