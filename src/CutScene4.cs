/*
 * Switches cameras through chained Invokes: Cam2 at 11 s, Cam3 at 15 s and Cam4 at 22 s. Each en
 * call turns on FadeInOut_new on Plan for one second at the same times. EndTime1 gives 11, m2 adds
 * 4 to reach 15, and m4 adds 7 to reach 22, so each fade lines up with a camera cut.
 */
using UnityEngine;

public class CutScene4 : MonoBehaviour {

	// Use this for initialization
	
	void Awake()
	{
		AudioListener.volume=PlayerPrefs.GetFloat("sound");
	}

	void Start () {

		Invoke ("m1", 10);
		Invoke ("en", EndTime1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void m1()
	{
		Invoke ("m2", 1);
	}
	void m2()
	{
		Cam2.SetActive (true);
		Cam1.SetActive (false);
		Invoke ("m3", 3);
		Invoke ("en", EndTime2);
	}
	void en()
	{
		Plan.GetComponent<FadeInOut_new> ().enabled = true;
		Invoke ("fin", 1);
	}
	void fin()
	{
		Plan.GetComponent<FadeInOut_new> ().enabled = false;
	}
	void m3()
	{
		Invoke ("m4", 1);
	}
	void m4()
	{
		Cam3.SetActive (true);
		Cam2.SetActive (false);
		Invoke ("m5", 6);
		Invoke ("en", EndTime3);
	}
	void m5()
	{
		Invoke ("m6", 1);
	}
	void m6()
	{
	Cam4.SetActive (true);
		Cam3.SetActive (false);}

	public GameObject Cam1;
	public GameObject Cam2;
	public GameObject Cam3;
	public GameObject Cam4;
	public GameObject Plan;
	const float EndTime1 = 11;
	const float EndTime2 = 4;
	const float EndTime3 = 7;
}
