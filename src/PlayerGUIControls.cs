using UnityEngine;
using UnityEngine.UI;

public class PlayerGUIControls : MonoBehaviour {

	public GUISkin guiSkin;
	/// <summary>
	/// Rects are fractions of the screen until Start scales them to pixels. For example, 0.1 of a
	/// 1920-wide screen gives x = 192.
	/// </summary>
	public Rect switchRect = new Rect(0.1f,0.1f,0.1f,0.15f);
	public Rect zoomRect = new Rect(0.88f,0.6f,0.1f,0.15f);
	public Rect jumpRect = new Rect(0.8f,0.1f,0.1f,0.15f);
	Rect pickRect = new Rect(0.55f,0.5f,0.2f,0.15f);
	public Slider health;
	//if we press a button, then just save finger Id because
	//else we can loose count of fingers with currentTouch.position
	int switchFingerId = -1;
	int zoomFingerId = -1;
	bool isPickable;

	/// <summary>
	/// This runs once, so the pixel rects keep the screen size they had at start.
	/// </summary>
	void Start () {

		switchRect.x = switchRect.x * Screen.width;
		switchRect.y = switchRect.y * Screen.height;
		switchRect.width = switchRect.width * Screen.width;
		switchRect.height = switchRect.height * Screen.height;
		
		zoomRect.x = zoomRect.x * Screen.width;
		zoomRect.y = zoomRect.y * Screen.height;
		zoomRect.width = zoomRect.width * Screen.width;
		zoomRect.height = zoomRect.height * Screen.height;

		pickRect.x = pickRect.x * Screen.width;
		pickRect.y = pickRect.y * Screen.height;
		pickRect.width = pickRect.width * Screen.width;
		pickRect.height = pickRect.height * Screen.height;
		
	}

	void OnGUI(){

		//only perform functions if the game is NOT paused
		if(Time.timeScale > 0.1f){

			// pick up button
			if (isPickable) {
				GUI.Button (pickRect, string.Empty, guiSkin.customStyles [5]);
			}


			
			// COVER THE SCREEN WITH GUI.BUTTON's TO SIMULATE BUTTON CONTROL
			foreach (Touch touch in Input.touches) {
			Vector2 touchPosition = touch.position;
			// Touch positions count y from the bottom and GUI rects count from the top. On a
			// 1080-high screen a touch at y 100 becomes 980.
			touchPosition.y = Screen.height - touchPosition.y;
				if(switchRect.Contains(touchPosition) && touch.phase == TouchPhase.Began){
					switchFingerId = touch.fingerId;
					}
				if(zoomRect.Contains(touchPosition) && touch.phase == TouchPhase.Began){
						zoomFingerId = touch.fingerId;
					}
				//pick up only if pickable (i.e. set by the raycast)
				if(isPickable && pickRect.Contains(touchPosition)){
					//on Android began or stationary because the rectangle is so small
					if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary){
						// Stationary also counts, so a held finger sends PickItem on every OnGUI
						// call for as long as it stays.
						gameObject.BroadcastMessage("PickItem", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}

	void disablePickUp(){
		isPickable = false;
	}
	
	void enablePickUp(){
		isPickable = true;
	}


}
