/*
 * Drives the main menu by switching among the live, map, settings and quit panels, and by
 * mirroring the saved sound and music settings on on/off icons. Start publishes the static
 * instance, reads the MyAudioSettings values and can jump straight to the level map. Escape
 * returns to the live view or opens the quit panel. Once MapLoadLevel starts an asynchronous load,
 * Escape is ignored and the load progress is shown on a slider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class MenuGUIManager : MonoBehaviour {
    
    public GameObject LiveView;
    public GameObject MapView;
    public GameObject SettingsPanel;
    public GameObject QuitPanel;
    public GameObject musicOn;
    public GameObject musicOff;

    public GameObject soundOn;
    public GameObject soundOff;

    public GameObject removeAds;
    public GameObject soldier;

    public GameObject VR_Ad_PopUp;

    /// <summary>
    /// Set only by MapLoadLevel and never cleared here. Once it is non-null, Escape does nothing
    /// and Update keeps copying its progress.
    /// </summary>
    AsyncOperation Level;

    public Slider LevelLoader;
    public static MenuGUIManager instance;
    void Awake() {
        soldier.SetActive(true);
    }

    // Use this for initialization
    void Start() {
        // The instance is assigned in Start, not Awake, so other scripts can only read it after
        // this object has started.
        instance = this;
        bool state;

        // Only a stored value of 1 counts as on; any other value shows the off icon.
        state = MyAudioSettings.soundEffects == 1;
        soundOff.SetActive(!state);
        soundOn.SetActive(state);

        state = MyAudioSettings.background == 1;
        musicOff.SetActive(!state);
        musicOn.SetActive(state);
        PlayerPrefs.DeleteKey("DoneWatching");
        // A MenuWindow value of "Level" reopens the level map. The key is deleted whatever its
        // value, so it only affects the next menu load.
        if (PlayerPrefs.HasKey("MenuWindow")) {
            if (PlayerPrefs.GetString("MenuWindow") == "Level") {
                MenuStartButton_Click();
                Invoke("ShowMenuAds",0);
            }
            PlayerPrefs.DeleteKey("MenuWindow");
        }
        // The Remove Ads button stays disabled once the RemoveAds key exists.
        if(removeAds)
        removeAds.GetComponent<Button>().interactable = !PlayerPrefs.HasKey("RemoveAds");
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape) && Level == null) {
            if (LiveView.activeInHierarchy) {
                // On the live view, Escape first closes an open ad pop-up; only when no pop-up is
                // shown does it open the quit panel.
                if (!VR_Ad_PopUp.activeInHierarchy)
                    MenuQuitButton_Click();
                else
                    StartCoroutine(ShowAdPopUp(false, 0));
            }
            else if (MapView.activeInHierarchy || SettingsPanel.activeInHierarchy || QuitPanel.activeInHierarchy) {
                MenuBackButton_Click();

            }
        }
        if (Level != null) {
            // AsyncOperation.progress is a 0 to 1 fraction, and it is fed to the slider unchanged.
            LevelLoader.value = Level.progress;
			        
        }

    }
    /// <summary>
    /// Only the live and map panels change here; the settings and quit panels keep their current
    /// state.
    /// </summary>
    public void MenuStartButton_Click() {
        LiveView.SetActive(false);
        MapView.SetActive(true);
        AdsManager.Instance.showBanner2();
        AdsManager.Instance.LogEvent("Level_menu");
    }
    public void MenuBackButton_Click() {
        PlaySound.BgMusicCheck();
        if (MapView.activeInHierarchy || SettingsPanel.activeInHierarchy || QuitPanel.activeInHierarchy)
            ShowLiveMenu();
    }


    /// <summary>
    /// Background music pauses while the quit panel is up. MenuBackButton_Click later runs
    /// BgMusicCheck.
    /// </summary>
    public void MenuQuitButton_Click() {
        PlaySound.PauseBgMusic();

        QuitPanel.SetActive(true);
        LiveView.SetActive(false);
        MapView.SetActive(false);
        SettingsPanel.SetActive(false);
        AdsManager.Instance.ShowUnityAdAndadmob();

        AdsManager.Instance.LogEvent("Quite_dialog");
        
    }

    public void MenuSettingsButton_Click() {
        SettingsPanel.SetActive(true);
        QuitPanel.SetActive(false);
        LiveView.SetActive(false);
        MapView.SetActive(false);
        AdsManager.Instance.LogEvent("Setting_menu");
    }

    void ShowLiveMenu() {
        LiveView.SetActive(true);
        MapView.SetActive(false);
        SettingsPanel.SetActive(false);
        QuitPanel.SetActive(false);
        AdsManager.Instance.showBanner2();
        AdsManager.Instance.LogEvent("Main_menu");
		print ("main menu");
        Invoke("ShowMenuAds",0);
    }

    public void MapLoadLevel() {
        // loadSelectedLevel may return null. In that case the loader panel stays hidden and Escape
        // keeps working, but the level is still logged.
        Level = GUIlevelManager.instance.loadSelectedLevel();
        if (Level != null) {
            LevelLoader.transform.parent.gameObject.SetActive(true);
        }
        AdsManager.Instance.LogEvent("level " + GUIlevelManager.instance.selectedLevel);
    }
    /// <summary>
    /// status true means on. Setting soundEffects to 0 first makes the toggle store 1 - 0 = 1, so
    /// the call acts as "set to 1". For false, the value is set to 1 and the toggle stores 0.
    /// </summary>
    public void MenuSound_click(bool status) {
        soundOff.SetActive(!status);
        soundOn.SetActive(status);
        if (status) {

            MyAudioSettings.soundEffects = 0;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();

        }
        else {

            MyAudioSettings.soundEffects = 1;
            MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings();

        }
    }
    /// <summary>
    /// Uses the same trick as MenuSound_click: true stores 1 and false stores 0. BgMusicCheck then
    /// applies the new music state.
    /// </summary>
    public void MenuMusic_click(bool status) {
        musicOff.SetActive(!status);
        musicOn.SetActive(status);
        if (status) {

            MyAudioSettings.background = 0;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();

        }

        else {

            MyAudioSettings.background = 1;
            MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings();
        }

        PlaySound.BgMusicCheck();
    }
    void HideMenuAds() {
    }
    static bool ShowMenuAdsCheck = true;
    public void ShowMenuAds() {
    }
    /// <summary>
    /// Being static, this flag outlives scene reloads, so ShowAllMenuAds shows its banner at most
    /// once while the app runs.
    /// </summary>
    static bool AdmobInterstitialIDCalled = false;
    public IEnumerator ShowAllMenuAds() {
        if (AdmobInterstitialIDCalled) yield break;
        AdmobInterstitialIDCalled = true;
        print("wait ShowAllMenuAds");
        yield return new WaitForSeconds(0.5f);
        AdsManager.Instance.showBanner2();
    }
    /// <summary>
    /// Waits delay seconds (3 by default) and then shows or hides the pop-up. Escape passes a delay
    /// of 0 to hide it.
    /// </summary>
    public IEnumerator ShowAdPopUp(bool show,float delay=3) {
        yield return new WaitForSeconds(delay);
	    VR_Ad_PopUp.SetActive(show);
    }

}
