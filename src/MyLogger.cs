using UnityEngine;

public class MyLogger : MonoBehaviour {
    public static string log = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Shows the shared static log in this object's Text each frame.
        GetComponent<UnityEngine.UI.Text>().text = log;
	}
}
