/*
 * At 7 s this stops SmoothLookAt, destroys the "cub" objects found in Start, turns on BomberHeli
 * with DistanceAttack 10, and follows it. At 12 s DistanceAttack goes up to 1000. At 22 s
 * SmoothFollow is turned off, SmoothFollow1 follows player, and the "cub" objects collected again
 * are destroyed.
 */
using UnityEngine;

public class Cutscene2 : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke ("func1", 7);
		en = GameObject.FindGameObjectsWithTag ("cub");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void func1()
	{
		gameObject.GetComponent<SmoothLookAt> ().enabled = false;
		for (int i = 0; i<en.Length; i++) {
			
			
			if (en[i])
				Destroy(en[i].gameObject);
			
			print("des");
		}
		BomberHeli.SetActive (true);

		BomberHeli.GetComponent<AIController> ().DistanceAttack = 10;
		
		Invoke ("change", 5);
		// Unity removes destroyed objects only at the end of the frame, so this list can still
		// hold the ones just destroyed; the null check in func2 skips them.
		en = GameObject.FindGameObjectsWithTag ("cub");
		gameObject.GetComponent<SmoothFollow> ().target = BomberHeli.transform;
		Invoke ("func2", 15);
	}
	void change()
	{
		BomberHeli.GetComponent<AIController> ().DistanceAttack = 1000;
	}
	void func2()
	{
		gameObject.GetComponent<SmoothFollow> ().enabled = false;
		gameObject.GetComponent<SmoothFollow1> ().target = player.transform;
		for (int i = 0; i<en.Length; i++) {

			
			if (en[i])
				Destroy(en[i].gameObject);
			
			print("des");
		}
	}
	public GameObject BomberHeli;
	private GameObject[] en;
	public GameObject player;

}
