/*
 * Sets up the level's opening sequence. Unless a SkipDemo key is stored, input is locked and the
 * camera draws almost nothing until SkipStandupAnim is called. That method hides the intro camera
 * and GUI, stops instructions, resumes the level through LevelControl, and unlocks input.
 */
using UnityEngine;

public class LevelRestartManager : MonoBehaviour {
	public static LevelRestartManager instance;
	public GameObject soldier,knife;
	public PlayerWeapons pw;
	public SmoothMouseLook sml;
	public GameObject player;
	public Camera playerCamera;
	public GameObject SpawnPoint;
	public GameObject AnimationCamera;
	public GameObject AnimationGUI;
	public GameObject Wireless;
	private float startTimeScale;
	public ThrowWeapon throwWeapon;
	public WeaponBehavior knifeWeapon;
	public int weaponIndex = 7;

	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
		// The SkipDemo key is used only once: it is deleted after the intro is skipped.
		if(PlayerPrefs.HasKey("SkipDemo")){
			SkipStandupAnim();
			PlayerPrefs.DeleteKey("SkipDemo");
			Destroy(Wireless);
		}else{
			InputControl.instance.lockControls = true;
			// A far clip plane of 1 hides the world during the intro; SkipStandupAnim sets it back
			// to 750.
			playerCamera.farClipPlane = 1f;
		}
	}

	void Update(){
		Debug.Log (knifeWeapon.haveWeapon);
		// Once the knife weapon is owned, the knife object in the scene is hidden.
		if(knifeWeapon.haveWeapon){
			knife.SetActive(false);
		}
	}

	public void SkipStandupAnim () {
		if(throwWeapon.otherObject == null) {
			throwWeapon.otherObject = Wireless;
		}
		StartScenceManager.instance.StartNow();
		playerCamera.farClipPlane = 750f;
		startTimeScale = Time.timeScale;
		AnimationCamera.SetActive(false);
		AnimationGUI.SetActive(false);
		// StopInstructions is sent to the parent of the instruction object, and the call does not
		// fail if nothing there receives it.
		GHQCommunication.instance.transform.parent.SendMessage ("StopInstructions",
		                                                        SendMessageOptions.DontRequireReceiver);
		soldier.transform.GetChild(0).GetComponent<ThrowWeapon>().otherObject = null;
		// Resuming shows the HUD and unfreezes time before controls are unlocked.
		LevelControl.instance.GameStatusChange(GameStatus.Resume);
		InputControl.instance.lockControls = false;
		Time.timeScale = startTimeScale;
	}
}
