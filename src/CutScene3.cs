/*
 * Sets the listener volume from the "sound" preference, then runs a chain of Invoke steps. At 12 s
 * it shows EnemyHeli and the RussianTanks and follows the heli. At 27 s it destroys the heli and
 * targets "Camhelper". At 28 s it clears the target and moves the camera backward at 50 units per
 * second until 34 s.
 */
using UnityEngine;

public class CutScene3 : MonoBehaviour {

	// Use this for initialization

	void Awake()
	{
		AudioListener.volume=PlayerPrefs.GetFloat("sound");
	}

	void Start () {
	
		Invoke ("Stop", EndTime);
		en = GameObject.FindGameObjectsWithTag ("EnemyTank");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (ch == true) 
		{

			transform.Translate(-Vector3.forward*Time.deltaTime*50);
		}
	}

	void Stop()
	{
		EnemyHeli.SetActive (true);
		gameObject.GetComponent<SmoothFollow1> ().target = EnemyHeli.transform;
		for (int i = 0; i < RussianTanks.Length; i++) 
		{
			RussianTanks[i].SetActive(true);
				}
		Invoke ("m2", 15);

	}
	void m2()
	{
		Destroy (EnemyHeli);
		gameObject.GetComponent<SmoothFollow> ().target = GameObject.FindGameObjectWithTag ("Camhelper").transform;
		Invoke ("m3", 1);
	}
	void m3()
	{
		gameObject.GetComponent<SmoothFollow> ().target = null;
		ch = true;
		Invoke ("m4", 6);
	}
	void m4()
	{
	ch = false;}

	const float EndTime =12;
	public GameObject EnemyHeli;
	public GameObject Player;
	public GameObject[] RussianTanks;
	private GameObject[] en;
	private bool ch = false;

}
