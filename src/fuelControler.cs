using UnityEngine;

/// <summary>
/// Reloads scene 0 once t1 seconds have passed since Start.
/// </summary>
public class fuelControler : MonoBehaviour {

	private float t ;
	public float t1;
	// Use this for initialization
	void Start () {
		t=Time.time;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(t+t1 < Time.time){
		Application.LoadLevel(0);
		}

	}
		void LateUpdate(){

		}
}
