using UnityEngine;

public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The string must match the method name exactly, since Invoke finds it by name.
        Invoke("load",4);//will load main menu after 4 seconds
  	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void load()
    {
        Application.LoadLevelAsync("NightMenuScene");
    }
}
