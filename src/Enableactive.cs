using UnityEngine;

public class Enableactive : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		// Shows Bg together with this object and hides it again when this object is disabled.
		Bg.SetActive (true);
	}

	void OnDisable()
	{
		// Bg may already be destroyed by the time this is disabled, such as while the scene
		// unloads.
		if(Bg){
		Bg.SetActive (false);
		}
	}
	
	public GameObject Bg;

}
