using UnityEngine;

public class joystickControls : MonoBehaviour {

	//this script is attached to the gameCanvas our UI layer
	//the gameCanvas has all our HUD elements draw on top

	public InputControl player;//reference the inputcontrol
	//which is recieveing our player inputs

	public Joystick js;//getting reference to the joystick

	void Start(){
		if(js == null)js = GetComponent<Joystick>();
		if(!player)player = GameObject.FindWithTag("Player").GetComponent<InputControl>();
	}
	
	void Update () {
		//if our game is being run on andriod
		if(Application.platform == RuntimePlatform.Android){
			//then we can move our player around
			player.moveX = (int)js.position.x;//get the numbers from our joystick
			player.moveY = (int)js.position.y;//and move the player along without slowdown
		}
	}
}
