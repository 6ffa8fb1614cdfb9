/*
 * Feeds the on-screen joystick into the shared InputControl movement values. It only does so when
 * gamepad mode is off, the game is not running in the Windows editor, and controls are not locked.
 */
using UnityEngine;

public class JoystickControlsNew : MonoBehaviour
{
    public CNAbstractController MovementJoystick;

    public InputControl inputControl;
    bool invertJoystick;
    int level7index = 8;

	// Use this for initialization
	void Start ()
    {
        // Scene index 8 is the only scene that uses the joystick's raw horizontal axis; every
        // other scene negates it.
        if(Application.loadedLevel == level7index)
        {
            invertJoystick = true;
        }else
        {
            invertJoystick = false;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (PlayerControlsSwitch.isGamePadStatus == false)
        {
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                if (InputControl.instance.lockControls == false)
                {
                    if (!invertJoystick)
                    {
                        // For example, an axis value of 0.5 becomes moveX -0.5 here, and +0.5 in
                        // scene 8.
                        inputControl.moveX = -MovementJoystick.GetAxis("Horizontal");
                    }
                    else
                    {
                        inputControl.moveX = MovementJoystick.GetAxis("Horizontal");
                    }
                    inputControl.moveY = MovementJoystick.GetAxis("Vertical");
                }               
            }
        }
    }
}
