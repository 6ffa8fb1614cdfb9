using UnityEngine;
using System.Collections;

public class DontDestroy : MonoBehaviour {

	//this is a singleton. There can only be one.
	public static DontDestroy instance;

	public GameObject bootCamp;
	public GameObject millitaryBase;
	
	public bool EnableEnvSwitching = true;
	
	/// <summary>
	/// The object survives scene loads. instance points to whichever copy woke last, and earlier
	/// copies are not destroyed.
	/// </summary>
	void Awake(){
		//dont destroy on load
		DontDestroyOnLoad(gameObject);
		//assign references to ourself
		instance = this;
	}

	public IEnumerator DestroyBeforeLoad(){
		DestroyImmediate(this.gameObject);
		//give it time to die
		yield return new WaitForSeconds(0.5f);
	}

	//switch the rendered environment
	//every time a level is loaded
	void OnLevelWasLoaded(int level){
		//check if we are able to run the scene switcher
		if(EnableEnvSwitching){
			//if we are on level = 5 or 6 then render the millitary based
			if(level == 5 || level == 6){
				millitaryBase.SetActive(true);
				bootCamp.SetActive(false);
			}else{
				//else, turn it off
				bootCamp.SetActive(true);
				millitaryBase.SetActive(false);
			}
		}
		//unpause the game if we aren't
		if(Time.timeScale < 1.0f){
			Time.timeScale = 1.0f;
		}
	}

}
