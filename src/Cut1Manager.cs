/*
 * At 18 s this turns off camRot. Two seconds later it points SmoothFollow at Target and destroys
 * the "cub" objects found in Start, using a null check to skip any already gone.
 */
using UnityEngine;

public class Cut1Manager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Invoke ("Stop", EndTime);
				en = GameObject.FindGameObjectsWithTag ("cub");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Stop()
	{
		gameObject.GetComponent<camRot> ().enabled = false;
		Invoke ("ss", 2);
	}
	void ss()
	{
		gameObject.GetComponent<SmoothFollow> ().target = Target.transform;
		for (int i = 0; i<en.Length; i++) {

				
			if (en[i])
				Destroy(en[i].gameObject);
			
			print("des");
				}
	}

	const float EndTime = 18;
	public GameObject Target;
	private GameObject[] en;
}
