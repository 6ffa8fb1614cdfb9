/*
 * Loads a level in two stages, first its environment scene (11, 12 or 13) and then the level scene
 * itself. LoadEnvPlusLevel records the target scene and discards the current environment if the
 * target needs a different one. OnLevelWasLoaded then continues the chain once the environment has
 * loaded. The object and its loading screen survive scene changes, and Update fills the slider as
 * the two stages progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {
	public static bool adCallOnlyOnce = true;
	/// <summary>
	/// Static, so the environment chosen last stays known across scene loads and across instances.
	/// </summary>
	private static int EnvLevelIndex = -1;
	private bool isEnvLevel = true;
	public int NextLevelIndex = -1;

	private int LevelbtIndex = 11;
	private int LevelmltIndex = 12;
    private int LevelmltNewIndex = 13;

	[HideInInspector]
	public AsyncOperation loadingObj;
	private static GameObject envRefrence;
	private bool isSameEnv;
	public Slider loadingSlider;
	public bool loadOnStart;
	public bool adsShown;
	public static LevelController instance;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
		DontDestroyOnLoad (loadingSlider.transform.parent.parent.gameObject);
	}

	/// <summary>
	/// Loads the preset next level once if loadOnStart is set; otherwise clears any preset index.
	/// </summary>
	void CallLate() {
		if(loadOnStart) {
			LoadEnvPlusLevel(NextLevelIndex);
			loadOnStart = false;
		} else {
			NextLevelIndex = -1;
		}
	}

	void AdShow () {
	}

	// Use this for initialization
	void Start () {
	// The static flag gives the first controller started an 8-second delay before its startup
	// load; later controllers run it at once.
	if(adCallOnlyOnce){
			Invoke ("AdShow",5f);
			Invoke ("CallLate", 8f);
			adCallOnlyOnce = false;
		}else{
			CallLate();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(loadingObj != null){
			if(!loadingObj.isDone){
				if(isEnvLevel){
					// The environment fills the first half of the slider and the level fills the
					// second half. For example, progress of 0.6 shows 0.3 during the environment
					// load and 0.8 during the level load.
					loadingSlider.value = loadingObj.progress * 0.5f;
				}else{
					loadingSlider.value = 0.5f + loadingObj.progress * 0.5f;
				}
			}else {
				loadingSlider.transform.parent.parent.gameObject.SetActive(false);
				loadingObj = null;
				// Menu ads start once per controller, after the first load finishes while a menu
				// manager exists.
				if(MenuGUIManager.instance && adsShown == false) {
					adsShown = true;
					StartCoroutine (MenuGUIManager.instance.ShowAllMenuAds());
				}
			}
		}
	}

	void OnLevelWasLoaded(int index) {
		// A pending index means only the environment stage has finished, so the level scene load
		// starts now. That second call clears the index, so the level scene's own load event does
		// nothing here.
		if(NextLevelIndex != -1) {
			envRefrence = GameObject.Find("Env");
			envRefrence.transform.GetChild(0).gameObject.SetActive(true);
			LevelWasLoaded(NextLevelIndex);
			loadingSlider.transform.parent.parent.gameObject.SetActive(true);
		}
	}

	void LevelWasLoaded(int index){
		// With no environment kept, the environment scene is loaded first; otherwise the level
		// scene is loaded directly.
		if(!envRefrence){
			EnvSelection(index);
			loadingObj = Application.LoadLevelAsync (EnvLevelIndex);
			isEnvLevel = true;
		}else{
			loadingObj = Application.LoadLevelAsync(NextLevelIndex);
			NextLevelIndex = -1;
			isEnvLevel = false;
		}
		loadingSlider.transform.parent.parent.gameObject.SetActive(true);
	}

	public void LoadEnvPlusLevel(int index){
		// A load the player starts replaces the delayed start load.
		CancelInvoke("CallLate");
		NextLevelIndex = index;
		isSameEnvSelection (index);
		// If the target needs a different environment, the current one is destroyed and its
		// reference cleared, so the load starts again with the environment.
		if(envRefrence && !isSameEnv){
			Destroy(envRefrence);
			envRefrence = null;
		}
		LevelWasLoaded (NextLevelIndex);
	}

	void EnvSelection(int index){
		// Maps level scenes to environment scenes: 1 to 4, 8 and 9 use 11; 5 and 6 use 12; and 10
		// uses 13. Any other index changes nothing, including isSameEnv.
		switch(index){
		case 1:
		case 2:
		case 3:
		case 4:
		case 8:
		case 9:
			isSameEnv = EnvLevelIndex == LevelbtIndex;
			EnvLevelIndex = LevelbtIndex;
			break;
		case 5:
		case 6:
			isSameEnv = EnvLevelIndex == LevelmltIndex;
			EnvLevelIndex = LevelmltIndex;
			break;
        case 10:
            isSameEnv = EnvLevelIndex == LevelmltNewIndex;
			EnvLevelIndex = LevelmltNewIndex;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Uses the same mapping as EnvSelection but only sets and returns isSameEnv, without changing
	/// the chosen environment.
	/// </summary>
	bool isSameEnvSelection(int index){
		switch(index){
		case 1:
		case 2:
		case 3:
		case 4:
		case 8:
		case 9:
			isSameEnv = EnvLevelIndex == LevelbtIndex;
			break;
		case 5:
		case 6:
			isSameEnv = EnvLevelIndex == LevelmltIndex;
			break;
		case 10:
            isSameEnv = EnvLevelIndex == LevelmltNewIndex;
			break;
		default:
			break;
		}
		return isSameEnv;
	}

	void OnApplicationPause(bool pause) {
		if(pause) {
			// The device may sleep while the app is in the background, and the screen stays awake
			// while it is in the foreground.
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}else{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}
}
