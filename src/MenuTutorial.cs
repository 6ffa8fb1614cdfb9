/*
 * Runs an interactive controls tutorial in the menu scene. Start splits two hint containers into
 * per-step text, hand and OK-button arrays, with 7 steps for touch and 8 for gamepad, and records
 * the player's starting pose. StartDemoPlay swaps menu objects for tutorial objects and shows step
 * 0 of the set that matches the gamepad status. NextControl moves currentControlIndex forward and
 * opens the completion dialog after the last step. Update ends the demo if the gamepad connection
 * changes, and in gamepad mode it advances steps when the expected stick or button is used.
 * EndDemoPlay restores the menu, the first hints and the player's pose.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MenuTutorial : MonoBehaviour {
    public static MenuTutorial instance;
    public GameObject Joystick;
    public Text text;
    public SmoothMouseLook smoothMouseLook;
    public Camera mainCamera;
    public Camera weaponCamera;
    public Transform player;
    public PlayerWeapons playerWeapons;
    /// <summary>
    /// Static, so the value outlives scene reloads. Start resets it to 0.
    /// </summary>
    public static int currentControlIndex = -1;
    Quaternion playerStartRotation;
    Vector3 playerStartPosition;
    Vector2 smoothMouseLookStartRotation;
    public GameObject completeDialog;

    public GameObject InterruptDialog;

    public GameObject GamePadImage;

    public GameObject NextBtn;
    public GameObject NextBtnPad;

    public GameObject[] menuObjs;
    public GameObject[] tutObjs;
    public GameObject tutHandParent;
    public GameObject tutHandParentPad;

    public GameObject[] tutText;
    public GameObject[] tutHand;
    public GameObject[] tutOKbtn;

    public GameObject[] tutTextPad;
    public GameObject[] tutHandPad;
    public GameObject[] tutOKbtnPad;

    public GameObject axesBoxes;

    public InputControl inputControl;
    public WeaponBehavior knifeWeaponBehaviour;

    public Text sample;
    public FPSRigidBodyWalker fpsRigidBodyWalker;

    public FPSPlayer FPSplayerComponenet;

    public bool demoStarted;

    public GameObject Knife;

    IEnumerator showBanner() {
        yield return new WaitForSeconds(.5f);

    }


    /// <summary>
    /// Key events write the pressed key's name into the same Text that Update rewrites every frame.
    /// </summary>
    private void OnGUI() {
        Event e = Event.current;
        if (e.isKey) {
            text.text = e.keyCode.ToString();
        }
    }
    void Start() {
        instance = this;
        currentControlIndex = 0;
        StartCoroutine(showBanner());
        tutText = new GameObject[7];
        tutHand = new GameObject[7];
        tutOKbtn = new GameObject[7];
        // Children 0-6 become step texts, 7-13 hands and 14 onward OK buttons. For example, child
        // 9 goes to tutHand[2] and child 15 to tutOKbtn[1].
        for (int i = 0; i < tutHandParent.transform.childCount; i++) {
            if (i < 7)
                tutText[i] = tutHandParent.transform.GetChild(i).gameObject;
            else if (i < 14)
                tutHand[i % 7] = tutHandParent.transform.GetChild(i).gameObject;
            else
                tutOKbtn[i % 7] = tutHandParent.transform.GetChild(i).gameObject;

        }
        // Step 0 of each set is shown at once, whichever container later turns out to be visible.
        tutText[currentControlIndex].SetActive(true);
        tutHand[currentControlIndex].SetActive(true);
        tutOKbtn[currentControlIndex].SetActive(true);



        tutTextPad = new GameObject[8];
        tutHandPad = new GameObject[8];
        tutOKbtnPad = new GameObject[8];
        // Uses the same layout in blocks of 8: children 0-7 are texts, 8-15 hands and 16 onward OK
        // buttons. For example, child 17 goes to tutOKbtnPad[1].
        for (int i = 0; i < tutHandParentPad.transform.childCount; i++) {
            if (i < 8)
                tutTextPad[i] = tutHandParentPad.transform.GetChild(i).gameObject;
            else if (i < 16)
                tutHandPad[i % 8] = tutHandParentPad.transform.GetChild(i).gameObject;
            else
                tutOKbtnPad[i % 8] = tutHandParentPad.transform.GetChild(i).gameObject;

        }
        tutTextPad[currentControlIndex].SetActive(true);
        tutHandPad[currentControlIndex].SetActive(true);
        tutOKbtnPad[currentControlIndex].SetActive(true);

        // The pose is captured once so that EndDemoPlay can put the player back after any demo.
        playerStartPosition = player.position;
        playerStartRotation = player.rotation;
        // The mouse-look angles are stored as well, because restoring only the transform would let
        // SmoothMouseLook turn the view back.
        smoothMouseLookStartRotation = new Vector2(smoothMouseLook.rotationX, smoothMouseLook.rotationY);
    }


    void Update() {
        text.text = "gamePadDemoShouldPlay " + gamePadDemoShouldPlay + " isGamePadStatus " + PlayerControlsSwitch.isGamePadStatus+ " SwitchGamePadOn " + GUIEvents.SwitchGamePadOn;
        // If the gamepad connection differs from what this mode expects during the demo, a notice
        // shows and the demo ends two seconds later, once.
        if (gamePadDemoShouldPlay)
        {
            if(!PlayerControlsSwitch.isGamePadStatus && demoStarted && !IsInvoking("EndDemoPlay"))
            {
                InterruptDialog.GetComponent<Text>().text = "Your GamePad Is disconnected";
                InterruptDialog.SetActive(true);
                Invoke("EndDemoPlay", 2);
            }
        }
        else
        {
            if (PlayerControlsSwitch.isGamePadStatus && demoStarted && !IsInvoking("EndDemoPlay"))
            {
                InterruptDialog.SetActive(true);
                InterruptDialog.GetComponent<Text>().text = "Your GamePad Is connected";
                Invoke("EndDemoPlay", 2);
            }
        }
        // Gamepad steps are checked only with gamepad mode switched on and a non-empty first
        // joystick name. An empty name is treated as no pad.
        if (GUIEvents.SwitchGamePadOn && Input.GetJoystickNames().Length>0 )
        {
            string[] arr = Input.GetJoystickNames();
            Debug.Log(arr[0]);

            if (!arr[0].ToString().Equals(string.Empty))
            {
                if (currentControlIndex == 0)
                {
                    // Step 0 advances on any movement of either stick. These axis names must exist
                    // in the project's Input Manager.
                    if
                   (Input.GetAxisRaw("X axis") != 0 ||
                    Input.GetAxisRaw("Y axis") != 0 || 
                    Input.GetAxisRaw("5th axis") != 0 || 
                    Input.GetAxisRaw("6th axis") != 0)
                    {
                        axesBoxes.SetActive(false);
                        NextControl();
                    }
                }
                else
                if (currentControlIndex == 1)
                {
                    // Step 1 advances while button 0 is held and hides the knife object.
                    inputControl.selectNextPress = Input.GetButtonDown("joystick button 0");
                    if (inputControl.selectNextPress = Input.GetButton("joystick button 0"))
                    {
                        Knife.SetActive(false);
                        sample.text = inputControl + "yes" + inputControl.selectNextPress + " ";
                        NextControl();
                    }
                }
                else
                if (currentControlIndex == 2)
                {
                    // Steps 2 and 3 each need a single press, of button 2 and button 1
                    // respectively.
                    if (Input.GetButtonDown("joystick button 2"))
                        NextControl();
                }
                else
                if (currentControlIndex == 3)
                {
                    if (Input.GetButtonDown("joystick button 1"))
                        NextControl();
                }
                else
                if (currentControlIndex == 4)
                {
                    // Step 4 advances on any movement of the 3rd or 4th axis.
                    if (Input.GetAxisRaw("3rd axis") != 0 || Input.GetAxisRaw("4th axis") != 0)
                        NextControl();
                }
                else
                if (currentControlIndex == 5)
                {
                    // Step 5 advances on button 5 and clears the zoom flag so the next step starts
                    // unzoomed.
                    if (Input.GetButtonDown("joystick button 5"))
                    {
                        FPSplayerComponenet.zoomed = false;
                        NextControl();
                    }
                }
                else
                if (currentControlIndex == 6)
                {
                    // Step 6 needs button 0 pressed while the Y or 6th axis is held, then advances
                    // two seconds later; a press while that step is pending is ignored.
                    if (Input.GetButtonDown("joystick button 0") && !IsInvoking("NextControl"))
                    {
                        if (Input.GetAxisRaw("Y axis") != 0 || Input.GetAxisRaw("6th axis") != 0)
                            Invoke("NextControl", 2);
                    }
                }
                else
                if (currentControlIndex == 7)
                        if (Input.GetButtonDown("joystick button 4") && !IsInvoking("NextControl"))
                            Invoke("NextControl", 1);
            }
        }




    }
    /// <summary>
    /// Starts a demo from any earlier state: it hides every step except 0 in both hint sets, resets
    /// the index, and swaps the menu objects for the tutorial objects.
    /// </summary>
    public void StartDemoPlay() {
        AdsManager.Instance.hideBanner_Medium();
        AdsManager.Instance.hideBanner2();

        for (int i = 1; i < tutText.Length; i++) {
            tutText[i].SetActive(false);
        }
        for (int i = 1; i < tutHand.Length; i++) {
            tutHand[i].SetActive(false);
        }
        for (int i = 1; i < tutOKbtn.Length; i++) {
            tutOKbtn[i].SetActive(false);
        }


        for (int i = 1; i < tutTextPad.Length; i++) {
            tutTextPad[i].SetActive(false);
        }
        for (int i = 1; i < tutHandPad.Length; i++) {
            tutHandPad[i].SetActive(false);
        }
        for (int i = 1; i < tutOKbtnPad.Length; i++) {
            tutOKbtnPad[i].SetActive(false);
        }
        currentControlIndex = 0;
        Joystick.SetActive(true);

        if (Input.GetJoystickNames().Length > 0)
        {
            string[] arr = Input.GetJoystickNames();
            Debug.Log(arr[0]);

            // The axis hint boxes appear only when a gamepad reports a name. Step 0 hides them
            // again once a stick moves.
            if (!arr[0].ToString().Equals(string.Empty))
            {
                axesBoxes.SetActive(true);
            }
        }

        // Update's connect/disconnect checks only run while this flag is set.
        demoStarted = true;


        for (int i = 0; i < tutTextPad.Length; i++) {
            tutTextPad[i].SetActive(false);

        }
        for (int i = 0; i < tutHandPad.Length; i++) {
            tutHandPad[i].SetActive(false);

        }
        tutTextPad[0].SetActive(true);
        tutHandPad[0].SetActive(true);
        tutOKbtnPad[0].SetActive(true);

        fpsRigidBodyWalker.crouched = false;
        // Which container is visible follows the live gamepad status. NextControl uses the same
        // status to pick which arrays to step through.
        if (!PlayerControlsSwitch.isGamePadStatus) {
            tutHandParent.SetActive(true);
            GamePadImage.SetActive(false);
            tutHandParentPad.SetActive(false);
        }
        else {
            tutHandParent.SetActive(false);
            GamePadImage.SetActive(true);
            tutHandParentPad.SetActive(true);
        }

        for (int i = 0; i < menuObjs.Length; i++) {
            menuObjs[i].SetActive(false);
        }
        for (int i = 0; i < tutObjs.Length; i++) {
            tutObjs[i].SetActive(true);
        }

        // If another weapon is held, weapon 0 is marked as owned and then selected, so the demo
        // starts with it.
        if (playerWeapons.currentWeapon != 0) {
            playerWeapons.weaponOrder[0].GetComponent<WeaponBehavior>().haveWeapon = true;
            StartCoroutine(playerWeapons.SelectWeapon(0, false));
        }


        // Controls are unlocked last, after the scene is set up; EndDemoPlayDialog locks them
        // again.
        InputControl.instance.lockControls = false;
    }
    /// <summary>
    /// Both branches lock controls and show the completion dialog. They differ only in which Next
    /// button is hidden.
    /// </summary>
    public void EndDemoPlayDialog() {
        if (!PlayerControlsSwitch.isGamePadStatus) {
            InputControl.instance.lockControls = true;
            NextBtn.SetActive(false);
            completeDialog.SetActive(true);
        }
        else {
            InputControl.instance.lockControls = true;
            NextBtnPad.SetActive(false);
            completeDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Undoes StartDemoPlay. Clearing demoStarted stops Update from scheduling further
    /// interruptions.
    /// </summary>
    public void EndDemoPlay() {

        this.Joystick.SetActive(false);
        demoStarted = false;
        InterruptDialog.SetActive(false);
        for (int i = 0; i < tutObjs.Length; i++) {
            // Entries are null-checked because tutorial objects may have been destroyed during the
            // demo.
            if (tutObjs[i])
                tutObjs[i].SetActive(false);
        }
        for (int i = 0; i < menuObjs.Length; i++) {
            menuObjs[i].SetActive(true);
        }

        currentControlIndex = 0;
        tutText[currentControlIndex].SetActive(true);
        tutHand[currentControlIndex].SetActive(true);
        tutOKbtn[currentControlIndex].SetActive(true);

        completeDialog.SetActive(false);
        // Puts back the pose and look angles saved in Start.
        player.position = playerStartPosition;
        player.rotation = playerStartRotation;
        smoothMouseLook.rotationX = smoothMouseLookStartRotation.x;
        smoothMouseLook.rotationY = smoothMouseLookStartRotation.y;

        MenuGUIManager.instance.ShowMenuAds();
        for (int i = 0; i < tutObjs.Length; i++) {
            if (tutObjs[i])
                tutObjs[i].SetActive(false);
        }
        for (int i = 0; i < menuObjs.Length; i++) {
            menuObjs[i].SetActive(true);
        }
        tutTextPad[currentControlIndex].SetActive(false);
        tutHandPad[currentControlIndex].SetActive(false);
        tutOKbtnPad[currentControlIndex].SetActive(false);
        currentControlIndex = 0;
        tutTextPad[currentControlIndex].SetActive(true);
        tutHandPad[currentControlIndex].SetActive(true);
        tutOKbtnPad[currentControlIndex].SetActive(true);

        completeDialog.SetActive(false);
        player.position = playerStartPosition;
        player.rotation = playerStartRotation;
        smoothMouseLook.rotationX = smoothMouseLookStartRotation.x;
        smoothMouseLook.rotationY = smoothMouseLookStartRotation.y;

        MenuGUIManager.instance.ShowMenuAds();
    }

    /// <summary>
    /// Hides the current step and shows the next one. In touch mode, index 6 becomes 7, which is
    /// not below 7, so the completion dialog opens. In gamepad mode this happens when the index
    /// reaches 8, after the pad image and container are hidden.
    /// </summary>
    public void NextControl() {
        
        if (!PlayerControlsSwitch.isGamePadStatus) {
            //	For No Joystick
            tutText[currentControlIndex].SetActive(false);
            tutHand[currentControlIndex].SetActive(false);
            tutOKbtn[currentControlIndex].SetActive(false);
            currentControlIndex += 1;
            if (currentControlIndex < tutHand.Length) {
                tutText[currentControlIndex].SetActive(true);
                tutHand[currentControlIndex].SetActive(true);
                tutOKbtn[currentControlIndex].SetActive(true);

            }
            else {
                EndDemoPlayDialog();
            }
        }
        else {
            //	For Joystick
            tutTextPad[currentControlIndex].SetActive(false);
            tutHandPad[currentControlIndex].SetActive(false);
            tutOKbtnPad[currentControlIndex].SetActive(false);
            currentControlIndex += 1;
            if (currentControlIndex < tutHandPad.Length) {
                tutTextPad[currentControlIndex].SetActive(true);
                tutHandPad[currentControlIndex].SetActive(true);
                tutOKbtnPad[currentControlIndex].SetActive(true);

            }
            else {

                GamePadImage.SetActive(false);
                tutHandParentPad.SetActive(false);

                EndDemoPlayDialog();
            }
        }
    }
    /// <summary>
    /// Decides which gamepad state counts as an interruption in Update. When true, a disconnected
    /// pad ends the demo; when false, a connected pad does.
    /// </summary>
    public static bool gamePadDemoShouldPlay = false;



}
