using UnityEngine;
public class back : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Escape is the Android back key, so this returns to the "tm" scene from any screen that has
	// this script.
	if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("tm");
		}
	}
}
