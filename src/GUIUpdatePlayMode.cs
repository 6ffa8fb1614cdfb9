/*
 * Refreshes the play-mode HUD from game state every 0.3 seconds: climb and pick-up prompts, the
 * current weapon's sprite, ammo text and reload slider, stand and crouch buttons, the bomb button
 * and timer, and the silencer counter. Start resolves the weapon and walker references, clears the
 * climb flags and launches the UpdateGUI loop. OnDisable and OnEnable restart that loop after the
 * object is turned off and on again. Other code reaches the HUD through the static instance set in
 * Awake, and sets enableBombTimer and countDown to make the timer appear.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUIUpdatePlayMode : MonoBehaviour {

	public Button btn_zoom;
  public Button btn_reload;
  public GameObject btn_stand;
  public GameObject btn_crouch;
  public Button btn_climb;

	public Button btn_Silencer;
	public Color btn_Silencer_Normal;
	public Color btn_Silencer_Disabled;
	public AudioClip btn_Silencer_Sound;

  public Slider sldr_reload;
  public GameObject btn_taptopick;
  public GameObject text_taptopickPad;
  public GameObject GunsPanel;
  /// <summary>
  /// Weapon slot n uses Guns[n-1] and slot 0 uses the last entry, e.g. slot 3 shows Guns[2].
  /// </summary>
  public Sprite[] Guns;
	
  public Image currentWeapon;
  public Text txt_ammo;
  public Text txt_Timer;
  public PlayerWeapons playerWeapons;
  public FPSRigidBodyWalker fpsRigidBodyWalker;
  // true until Start starts the loop, so the OnEnable before Start does not start a second one
  private bool isRunning = true;
	public GameObject btnBomb;
  [HideInInspector]
	public bool enableBombTimer;
  [HideInInspector]
	public CountDown countDown;
  public static GUIUpdatePlayMode instance;

  void Awake()
  {
    instance = this;
  }
  
  // Use this for initialization
	void Start () {

		GameObject gun = GameObject.FindGameObjectWithTag("gun");
		// Unless a reference was set in the Inspector, this falls back first to the object tagged
		// gun, then to the weapon object held by the main camera's CameraKick.
		playerWeapons = playerWeapons ? playerWeapons : gun ? gun.GetComponent<PlayerWeapons>() : null ;
		playerWeapons = playerWeapons ? playerWeapons : Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>() ;
    fpsRigidBodyWalker = fpsRigidBodyWalker ? fpsRigidBodyWalker : InputControl.instance.gameObject.GetComponent<FPSRigidBodyWalker>() ;

    // These are static flags, so they keep their values across scene loads unless cleared here.
    CameraClimber.canClimb = false;
    CameraClimber.climbNow = false;

    StartCoroutine("UpdateGUI");
	}

  IEnumerator UpdateGUI()
  {
    isRunning = true;

    while(true)
    {
      btn_climb.transform.gameObject.SetActive(CameraClimber.canClimb);
      
       // With the gamepad switch on and a pad in use, the text prompt replaces the tap button; in
       // every other case the tap button is the one updated. Neither prompt is switched on in the
       // menu scene.
       if(GUIEvents.SwitchGamePadOn)
       {
          if(!PlayerControlsSwitch.isGamePadStatus)
          {
            if(!Application.loadedLevelName.Equals("menu")) btn_taptopick.SetActive(InputControl.isPickable);
            text_taptopickPad.SetActive(false);
          }
          else
          {
            btn_taptopick.SetActive(false);
            if(!Application.loadedLevelName.Equals("menu")) text_taptopickPad.SetActive(InputControl.isPickable);
          }
       }
       else
       {
          if(!Application.loadedLevelName.Equals("menu")) btn_taptopick.SetActive(InputControl.isPickable);
          text_taptopickPad.SetActive(false);
       }



      WeaponBehavior wb = playerWeapons.weaponOrder[playerWeapons.currentWeapon].GetComponent<WeaponBehavior>();
      // Slot 0 shows the last sprite, a full slider and no ammo text; slot 1 shows no ammo text
      // and disables zoom and reload further down.
      if(playerWeapons.currentWeapon >0)
      {
        txt_ammo.text = (playerWeapons.currentWeapon == 1 ) 
                        ? string.Empty 
                        : wb.bulletsLeft + "/" + wb.ammo;
        // This is the fraction of the magazine left, e.g. 15 of 30 gives 0.5; the float cast keeps
        // the division fractional.
        sldr_reload.value = wb.bulletsLeft / (float) wb.bulletsToReload;
        currentWeapon.sprite = Guns[playerWeapons.currentWeapon-1];
      } else {
        currentWeapon.sprite = Guns[Guns.Length-1];
        sldr_reload.value = 1;
        txt_ammo.text = string.Empty;
      }

      btn_stand.SetActive(fpsRigidBodyWalker.crouched);
      btn_crouch.SetActive(!fpsRigidBodyWalker.crouched);

      btn_zoom.interactable = !(playerWeapons.currentWeapon == 1);
      btn_reload.interactable = !(playerWeapons.currentWeapon == 1);

	   if(btnBomb) btnBomb.SetActive(DrinkPickup.canPlaceBomb);
		if(enableBombTimer && countDown)
		  {
			  txt_Timer.gameObject.SetActive(true);
			  // The value is the total seconds left, e.g. 2 minutes and 5 seconds give 125.
			  // Nothing in this loop hides the timer again once it is shown.
			  txt_Timer.text = LevelControl.instance.GetTimeString(countDown.minutClock.value * 60 + countDown.secondClock.value);
		  }

		if(btn_Silencer){
			btn_Silencer.gameObject.SetActive((PlayerProfile.instance.barrelBullets > 0));
			// With no barrel bullets the silencer status is forced off, so its button colour below
			// shows the disabled state.
			if(PlayerProfile.instance.barrelBullets <=0) PlayerProfile.instance.BarrelBulletsStatusProp = false;
			btn_Silencer.gameObject.GetComponent<Image>().color = PlayerProfile.instance.BarrelBulletsStatusProp ? btn_Silencer_Normal : btn_Silencer_Disabled;
			btn_Silencer.transform.GetChild(0).GetComponent<Text>().text = "" + PlayerProfile.instance.barrelBullets;
		}
      yield return new WaitForSeconds(0.3f);
    }
  }

  void OnEnable()
  {
    // Deactivating a GameObject stops its coroutines, so the loop is started again when the object
    // is re-enabled.
    if(isRunning == false)
    StartCoroutine("UpdateGUI");
  }

  void OnDisable()
  {
    isRunning = false;
  }

  void OnPointerEnter(UnityEngine.EventSystems.PointerEventData ev) {
    print("hovering...");
  }
}
