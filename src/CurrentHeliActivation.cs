/*
 * In Awake, turns on one helicopter object based on the "helinum" preference: 0 for Cobra, 1 for
 * ATAK129, 2 for Mi17, 3 for Appache and 4 for Havoc; any other value turns on none. It then sets
 * JoyStickControl on the Player-tagged HeliController to true only when "control" is 1.
 */
using UnityEngine;

public class CurrentHeliActivation : MonoBehaviour {

	public GameObject Appache;
	public GameObject ATAK129;
	public GameObject Cobra;
	public GameObject Havoc;
	public GameObject Mi17;

	void Awake()
	{
		int i = PlayerPrefs.GetInt ("helinum", 0);
		print("gamePlay" + i);

		if(i == 3)
		{
			Appache.SetActive (true);
		}
		else if(i == 1)
		{
			
			
			ATAK129.SetActive (true);
		}
		else if(i == 0)
		{
			
			
			Cobra.SetActive (true);
		}
		else if(i == 4)
		{
			
			
			Havoc.SetActive (true);
		}
		else if(i == 2)
		{
			
			
			Mi17.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("control", 0)==1) 
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<HeliController> ().JoyStickControl = true;
		} else 
		{
			GameObject.FindGameObjectWithTag ("Player").GetComponent<HeliController> ().JoyStickControl = false;
		}
	}


	// Update is called once per frame
	void Update ()
	{}
}
