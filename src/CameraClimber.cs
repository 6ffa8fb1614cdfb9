using UnityEngine;

public class CameraClimber : MonoBehaviour {

	//if true, then can climb stuff
	public static bool climbNow;
	//if true, the Camera Climber is the Director for this particular thing we are climbing
	//if false, the Camera Climber will wait for the other camera climbers (named Camera.Director) to tell him to climb
	public bool director = true;

	//flag set true when we are climbing
	bool isClimbing;

	//transform of the player
	Transform player;

	//transform that we want to target
	public Transform targetUp;//where we want to get once going up
	public Transform targetDown;//where we want to get once going down
	
	//can we peform the climb
	//set it to false once done
	//need it to avoid unlimited calling of the function somehow
	public static bool canClimb = false;
	//which way do we go
	public bool goUp = true;//default to up

	// Use this for initialization
	void Start () {
		// Speed 0 freezes the climb animation until ClimbUp or ClimbDown sets it to 1.
		if(GetComponent<Animator>()){
			GetComponent<Animator>().speed = 0f;
		}

		climbNow = false;
		canClimb = false;
		
	}

	/// <summary>
	/// Moves the player to the target, then disables this camera and freezes the animator. Both
	/// bools are cleared so the next climb starts clean.
	/// </summary>
	void DoneClimbingUp(){
		//we just finished climbing
		player.position = targetUp.position;
		GetComponent<Camera>().enabled = false;
		GetComponent<Animator>().speed = 0f;
		GetComponent<Animator> ().SetBool ("up", false);
		GetComponent<Animator> ().SetBool ("down", false);
		//we have finished the climb
		isClimbing = false;
	}

	void DoneClimbingDown(){
		//we just finished climbing
		player.position = targetDown.position;
		GetComponent<Camera>().enabled = false;
		GetComponent<Animator>().speed = 0f;
		GetComponent<Animator> ().SetBool ("up", false);
		GetComponent<Animator> ().SetBool ("down", false);
		//we have finished the climb
		isClimbing = false;
	}
	
	void ClimbUp(Transform plyr){
		//we are now getting climbed
		isClimbing = true;
		//assign this to our player passed into our function
		player = plyr;
		//turn on our camera
		GetComponent<Camera>().enabled = true;
		//start the animation
		GetComponent<Animator>().speed = 1f;
		//tell the animator to play up
		GetComponent<Animator> ().SetBool ("up", true);
		GetComponent<Animator> ().SetBool ("down", false);
		//second animation it should move up
	}

	void ClimbDown(Transform plyr){
		isClimbing = true;
		player = plyr;
		GetComponent<Camera>().enabled = true;
		GetComponent<Animator>().speed = 1f;
		GetComponent<Animator> ().SetBool ("down", true);
		GetComponent<Animator> ().SetBool ("up", false);
	}

	void OnTriggerEnter(Collider col){
		//if we are colliding with the player then get climbed
		if(col.tag == "Player" && isClimbing == false){
			player = col.transform;
			canClimb = true;
		}
	}
	
	/// <summary>
	/// Only a director acts, and the message always goes to the parent's first child. climbNow is
	/// cleared first, so one request starts one climb.
	/// </summary>
	void Update(){
		//if the player is here and we trigger the climbing
		if(player && climbNow && director){
			//can't spam the event
			climbNow = false;
			//send the climb message to the first camera climber under our parent
			if(goUp){
				transform.parent.GetChild(0).SendMessage("ClimbUp",player, SendMessageOptions.DontRequireReceiver);
			}else{
				transform.parent.GetChild(0).SendMessage("ClimbDown",player, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// The player leaving clears the player and the shared canClimb flag.
	/// </summary>
	void OnTriggerExit(Collider col){
		//no longer climbing now
		if(col.tag == "Player"){
			canClimb = false;
			player = null;
		}
	}
	
	/// <summary>
	/// This keeps canClimb true every physics step while the player stays, including during a
	/// climb.
	/// </summary>
	void OnTriggerStay(Collider col){
		if(col.tag == "Player"){
			canClimb = true;
		}
	}
}
