/*
 * Runs one level's game-state machine. GameStatusChange stores the new status and sets the music,
 * and ChangeDialogStatus then shows the matching dialogs, freezes or restores time, and starts the
 * ad coroutine. Update turns Escape presses and map clicks into status changes. LevelLoader passes
 * level loads to the persistent LevelController and feeds a loading slider while an operation is
 * set. Other scripts reach this object through the static instance, set in Awake so it exists
 * before any Start runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelControl : MonoBehaviour {
	public GameStatus gameStatus;
	public GameObject playDialog;
	public GameObject joystick;
	public GameObject pauseDialog;
	public GameObject clearDialog;
	public GameObject failedDialog;
	public GameObject videoDialog;
	public Text videoDialogStatusText;
	public Text delayStatusText;
	public GameObject levelLoadingObj;
	public GameObject Radar,Map;
	public GameObject CoinsDialog;
	public GameObject HealthRecoveryDialog;

	/// <summary>
	/// Last nonzero time scale, restored when the game is unpaused.
	/// </summary>
	private float pausedTime;
	public bool locked;
	private AsyncOperation level;
	public static LevelControl instance;

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
		pausedTime = Time.timeScale;
		// The postfix increment passes the status set in the inspector, and each named case of the
		// switch writes that same status back to the field.
		GameStatusChange(gameStatus++);
		AdsManager.Instance.showBanner();
    }

	// Update is called once per frame
	void Update () {
		if(gameStatus == GameStatus.Playing || gameStatus == GameStatus.Resume || gameStatus == GameStatus.Pause){
			// Escape pauses only when neither the pause dialog nor the health dialog is open and
			// no weapon action is running. When the pause dialog is open, Escape closes the coins
			// dialog first, then the shop bundle, and only after that resumes.
			if(!pauseDialog.activeInHierarchy && !HealthRecoveryDialog.activeInHierarchy && Input.GetKeyDown (KeyCode.Escape)
                && !WeaponBehavior.actionOn){
				GameStatusChange(GameStatus.Pause);
			}else if(pauseDialog.activeInHierarchy && Input.GetKeyDown (KeyCode.Escape)){
				if(CoinsDialog.activeInHierarchy){
					CoinsDialog.SetActive(false);
				}else if(ShopLockManager.instance.BundleObj.activeInHierarchy){
					ShopLockManager.instance.BundleSwitch(false);
				}else{
					GameStatusChange(GameStatus.Resume);
				}
			}
		}else{
			// Outside play and pause, Escape can close the coins dialog, or close the health
			// dialog and resume the game.
			if(Input.GetKeyDown (KeyCode.Escape)){
				if(CoinsDialog.activeInHierarchy){
					CoinsDialog.SetActive(false);
				}else if(HealthRecoveryDialog.activeInHierarchy){
					HealthRecoveryDialog.SetActive(false);
					GameStatusChange(GameStatus.Resume);
				}
			}
		}

		if(IndicatorDistance.isShowingMap){
			// Any left click or Escape closes the map and resumes the game.
			if(Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown (KeyCode.Escape)){
				IndicatorDistance.isShowingMap = false;
				MapButton_Click (false);
			}
		}
		if(level != null){
			levelLoadingObj.GetComponentInChildren<Slider>().value = level.progress;
		}
	}

	/// <summary>
	/// Formats whole minutes and seconds, padding each to two digits. For example, 125 gives
	/// "02:05", and 6000 gives "100:00". A zero or negative timer returns "00:00".
	/// </summary>
	public string GetTimeString(float levelTimer){
		if(levelTimer <= 0f){
			return "00:00";
		}else{
			float mins = Mathf.Floor(levelTimer/60);
			float sec = Mathf.Floor (levelTimer%60);
			return (string.Empty + (mins < 10 ? "0": string.Empty) + mins + ":" + (sec < 10? "0":string.Empty) + sec);
		}
	}

	public void VideoDialog(bool show){
		if(show == true){
			videoDialog.SetActive(true);
			InputControl.instance.lockControls = true;
			// defaultStatus hides the HUD. Closing unlocks, unpauses and resumes, which shows it again.
			GameStatusChange(GameStatus.defaultStatus);
			PauseTimeScaleToggle (true);
		}else{
			videoDialog.SetActive(false);
			InputControl.instance.lockControls = false;
			PauseTimeScaleToggle (false);
			GameStatusChange(GameStatus.Resume);
		}
	}

	/// <summary>
	/// Opening the map locks input and hides the HUD through defaultStatus. Closing it unlocks
	/// input and resumes. The static flag is what tells the indicators to show.
	/// </summary>
	public void MapButton_Click(bool show) {
		IndicatorDistance.isShowingMap = show;
		if(show == true){
			Map.SetActive(true);
			InputControl.instance.lockControls = true;
			GameStatusChange(GameStatus.defaultStatus);
		}else{
			Map.SetActive(false);
			InputControl.instance.lockControls = false;
			GameStatusChange(GameStatus.Resume);
		}
	}

	/// <summary>
	/// Stores which menu window should open next, then hides both banners and loads scene 1.
	/// </summary>
	public void MenuButton_Click(bool level) {
		if(level == true){
			PlayerPrefs.SetString("MenuWindow","Level");
		}else{
			PlayerPrefs.SetString("MenuWindow","Home");
		}
		AdsManager.Instance.hideBanner_Medium();
		AdsManager.Instance.hideBanner ();
		LevelLoader(1);
	}

	/// <summary>
	/// Every call, whether the status is known or not, ends by running the score and level-progress
	/// updates and returning true. Clear and Failed update the scores at once but show their
	/// dialogs 3.1 seconds later; Invoke counts that delay in scaled time. Restart starts the
	/// reload before it hides the dialogs.
	/// </summary>
	public bool GameStatusChange(GameStatus gs){
        switch (gs)
        {
            case GameStatus.defaultStatus:
                gameStatus = GameStatus.defaultStatus;
                PlaySound.BgMusicCheck();
                ChangeDialogStatus();
                break;
            case GameStatus.Resume:
                gameStatus = GameStatus.Resume;
                PlaySound.BgMusicCheck();
                ChangeDialogStatus();
                break;
            case GameStatus.Delay:
                gameStatus = GameStatus.Delay;
                PlaySound.BgMusicCheck();
                ChangeDialogStatus();
                break;
            case GameStatus.Playing:
                gameStatus = GameStatus.Playing;
                PlaySound.BgMusicCheck();
                ChangeDialogStatus();
                break;
            case GameStatus.Pause:
                gameStatus = GameStatus.Pause;
                PlaySound.PauseBgMusic();
                ChangeDialogStatus();
                break;
            case GameStatus.Restart:
                gameStatus = GameStatus.Restart;
                PlaySound.PauseBgMusic();
                // fucntion called for level restart
                LevelLoader(Application.loadedLevel);
                ChangeDialogStatus();
                break;
            case GameStatus.Failed:
            gameStatus = GameStatus.Failed;
            PlaySound.PauseBgMusic();
            GameScores.instance.UpdateFailed();
            Invoke("ChangeDialogStatus", 3.1f);

                break;
            case GameStatus.Clear:
			
			gameStatus = GameStatus.Clear;
			PlaySound.PauseBgMusic();
			GameScores.instance.UpdateComplete();
			Invoke ("ChangeDialogStatus", 3.1f);
			break;
		default:
			print("Nothing Changed in GameStatus");
			break;
		}
		UpdateScoreOnGUI();
		UpdatePrefs();
		return true;
	}

	/// <summary>
	/// Saves the player profile only when the level has ended in Clear or Failed, and only if a
	/// profile instance exists.
	/// </summary>
	private void UpdateScoreOnGUI(){
		switch (gameStatus) {
		case GameStatus.Clear:
		case GameStatus.Failed:
                if (PlayerProfile.instance) PlayerProfile.instance.UpdatePrefs();
                break;
		default:
			break;
		}
	}

	private void UpdatePrefs(){
		// Records the highest cleared index as the loaded scene index minus one. Clearing scene 5
		// stores 4, but only if no value is stored yet or the stored one is lower.
		int index = Application.loadedLevel - 1;
		switch (gameStatus) {
		case GameStatus.Clear:
                if (!PlayerPrefs.HasKey("currentLevel")){
					PlayerPrefs.SetInt("currentLevel",index);
				}else if(index > PlayerPrefs.GetInt("currentLevel")){
					PlayerPrefs.SetInt("currentLevel",index);
				}
			break;
		case GameStatus.Failed:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Pauses the instruction system, then passes the load to the persistent LevelController. Time
	/// is reset to normal speed because loads often start from a frozen dialog.
	/// </summary>
	private void LevelLoader(int levelIndex){
		GHQCommunication.instance.PauseGHQ(true);

		LevelController.instance.LoadEnvPlusLevel(levelIndex);
		if(Time.timeScale < 1){
			Time.timeScale = 1;
		}
	}

    /// <summary>
    /// Play statuses update the banners at once. The other statuses first yield 11 times (i runs
    /// from 0 to 10) and then show the medium banner and an interstitial for the status, and log an
    /// event.
    /// </summary>
    IEnumerator UpdateAdsStatus(){
		int delayCounter = 10;
		if(gameStatus == GameStatus.defaultStatus || 
			gameStatus == GameStatus.Playing || 
				gameStatus == GameStatus.Resume){
			
			delayCounter = -1;
		}else{
			for(int i = 0; i <= delayCounter; i++){
				yield return new WaitForSeconds(0f);
			}
		}
		MyLogger.log = MyLogger.log + "|Calling Ads : Status " + gameStatus.ToString() + "|\n";
		print("|Calling Ads : Status " + gameStatus.ToString() + "|");
		switch(gameStatus){
            case GameStatus.Playing:
                case GameStatus.defaultStatus:
                case GameStatus.Resume:
                    AdsManager.Instance.showBanner();
                    AdsManager.Instance.hideBanner_Medium();
			break;
		case GameStatus.Clear:
               
                // Errors thrown by any of the ad calls for a cleared level are caught and ignored.
                try
                {
                    print("complete");
                    AdsManager.Instance.hideBanner();
                    AdsManager.Instance.showBanner_Medium();
                    AdsManager.Instance.Showadmobandunity();
                    AdsManager.Instance.LogEvent("game_complete");
                } catch
                {

                }
                break;
            case GameStatus.Failed:
			print("failed");
			AdsManager.Instance.hideBanner ();
			AdsManager.Instance.showBanner_Medium();
			AdsManager.Instance.ShowUnityAdAndadmob();
			AdsManager.Instance.LogEvent("game_faild");
			break;
		case GameStatus.Pause:
			print ("unity");
			AdsManager.Instance.hideBanner ();
			AdsManager.Instance.showBanner_Medium ();
			AdsManager.Instance.ShowUnityAdAndadmob ();
			AdsManager.Instance.LogEvent ("game_pause");
			break;
		default:
			AdsManager.Instance.hideBanner_Medium ();
			AdsManager.Instance.showBanner();
			break;
		}
	}

   /// <summary>
   /// Changes the dialog status.
   /// </summary>
	private void ChangeDialogStatus(){
		// Pause, Clear and Failed freeze time, and Playing, Delay and Resume restore it.
		// defaultStatus and Restart only hide dialogs and leave the time scale unchanged.
		switch(gameStatus){
		case GameStatus.defaultStatus:
			clearDialog.SetActive(false);
			playDialog.SetActive(false);
			joystick.SetActive(false);
			pauseDialog.SetActive(false);
			failedDialog.SetActive(false);
			break;
		case GameStatus.Playing:
			playDialog.SetActive(true);
			joystick.SetActive(true);
			pauseDialog.SetActive(false);
			clearDialog.SetActive(false);
			failedDialog.SetActive(false);
			PauseTimeScaleToggle(false);
			break;
		case GameStatus.Delay:
			playDialog.SetActive(true);
			joystick.SetActive(true);
			pauseDialog.SetActive(false);
			clearDialog.SetActive(false);
			failedDialog.SetActive(false);
			PauseTimeScaleToggle(false);
			break;
		case GameStatus.Pause:
			pauseDialog.SetActive(true);
			joystick.SetActive(false);
			clearDialog.SetActive(false);
			failedDialog.SetActive(false);
			playDialog.SetActive(false);
			PauseTimeScaleToggle(true);
			break;
		case GameStatus.Resume:
			playDialog.SetActive(true);
			joystick.SetActive(true);
			pauseDialog.SetActive(false);
			clearDialog.SetActive(false);
			failedDialog.SetActive(false);
			PauseTimeScaleToggle(false);
			break;
		case GameStatus.Restart:
			pauseDialog.SetActive(false);
			joystick.SetActive(false);
			clearDialog.SetActive(false);
			failedDialog.SetActive(false);
			playDialog.SetActive(false);
			break;
		case GameStatus.Clear:
			clearDialog.SetActive(true);
			joystick.SetActive(false);
			pauseDialog.SetActive(false);
			failedDialog.SetActive(false);
			playDialog.SetActive(false);
			PauseTimeScaleToggle(true);
			break;
		case GameStatus.Failed:
                failedDialog.SetActive(true);
			joystick.SetActive(false);
			pauseDialog.SetActive(false);
			clearDialog.SetActive(false);
			playDialog.SetActive(false);
			PauseTimeScaleToggle(true);
			break;
		default:
			print("Nothing Changed in Dialog");
			break;
		}

        // Ads run after each dialog change unless the RemoveAds key exists.
        if (!PlayerPrefs.HasKey("RemoveAds")){
			StartCoroutine("UpdateAdsStatus");
		}
	}

	/// <summary>
	/// When pausing, the current scale is saved only if it is above zero, so pausing twice does not
	/// record 0. Unpausing restores the saved scale, or 1 if no positive scale has been saved.
	/// </summary>
	public void PauseTimeScaleToggle(bool pause){
		if(GHQCommunication.instance){
			GHQCommunication.instance.PauseGHQ(pause);
		}
		if(pause){
			if(Time.timeScale > 0){
				pausedTime = Time.timeScale;
			}
			Time.timeScale = 0f;

		}else if(pausedTime > 0){
			Time.timeScale = pausedTime;
		}else {
			Time.timeScale = 1f;
		}
	}
	/// <summary>
	/// Pauses the game when the app goes to the background, unless the health or coins dialog is
	/// open or the game is running in the Windows editor.
	/// </summary>
	private void OnApplicationPause (bool pauseStatus) {
		if(pauseStatus && !HealthRecoveryDialog.activeInHierarchy && !CoinsDialog.activeInHierarchy
		  && Application.platform != RuntimePlatform.WindowsEditor) {
			GameStatusChange(GameStatus.Pause);
		}
	}
}
