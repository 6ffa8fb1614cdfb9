/*
 * Sets the listener volume from "sound", then switches cameras through chained Invokes: Cam2 at 10
 * s, Cam3 at 15 s and Cam4 at 25 s, when both fighters are also hidden. Each en call turns on
 * FadeInOut_new on Plan for one second at the same times: EndTime1 gives 10, plus 5 gives 15, plus
 * 10 gives 25. The fin call from Start turns off that fade component at 1 s.
 */
using UnityEngine;

public class CutScene5 : MonoBehaviour {

	// Use this for initialization
	void Awake()
	{
		AudioListener.volume=PlayerPrefs.GetFloat("sound");
	}
	void Start () {
		
		Invoke ("m1", 9);
		Invoke ("en", EndTime1);
		Invoke ("fin", 1);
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
		Invoke ("m3", 4);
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
		Invoke ("m5", 9);
		Invoke ("en", EndTime3);
	}
	void m5()
	{
		Invoke ("m6", 1);
	}
	void m6()
	{
		Cam4.SetActive (true);
		Cam3.SetActive (false);
		Fighter.SetActive (false);
		Fighter1.SetActive(false);
	}
	public GameObject Cam1;
	public GameObject Cam2;
	public GameObject Cam3;
	public GameObject Cam4;
	public GameObject Plan;
	public GameObject Fighter;
	public GameObject Fighter1;
	const float EndTime1 = 10;
	const float EndTime2 = 5;
	const float EndTime3 = 10;
}
