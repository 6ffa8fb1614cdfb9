/*
 * Types a briefing message into a UI Text one character at a time, with a sound per letter. Start
 * chooses the message from the loaded scene's name, then from the saved "level" preference.
 * Otherwise it keeps the message set in the Inspector. It then clears the text and starts the
 * TypeText coroutine, which does the typing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.SceneManagement;


public class TypeWriter : MonoBehaviour {

	public AudioClip typeSound1;
	
	public string message;
	public Text textComp;
	
	
	
	public float letterPause = 0.2f;
	public float StartTimer;
	
	void Awake()
	{
	}

	void Start () {

		if(Application.loadedLevelName == "GamePlay1nCut")
		{
			message = "Enemy helicopters are approaching your city,\n I am sending you their location destroy them before they will do any serious damage.";
		}
		else if(Application.loadedLevelName == "GamePlay2nCut")
		{
			message = "enemy is entered in our base, we are under attack.\n Take off quickly and save our base from their attack.";
		}
		else if(Application.loadedLevelName == "GamePlay3nCut")
		{
			message = "We have some intruders in our city, they came with their tank force \n as well as with helicopter fleet. Ruin their plans so that they will never do it again.";
		}
		else if(Application.loadedLevelName == "GamePlay4nCut")
		{
			
			message = "Eliminate enemy supply center from the island nearby your location.\n But be aware of their defensive tactics. They installed Anti-aircraft guns\n as well as their destroyers and gunship boats are patrolling all around that island.";
		}
		else if(Application.loadedLevelName == "GamePlay5nCut" )
		{
			message = "Your Primary Target is to destroy Enemy Command and Control center.\n This is one of the most crucial mission because enemy's defensive approach is very high now,\n so you have to be careful.";
			
		}
		else if(PlayerPrefs.GetString("level") == "Scene6d")
		{
			message = "2 enemy fighter jets are approaching towards your base to attack. \nFail their attack by taking off from your base quickly.";
		}
		
		// Cleared so typing starts from empty rather than after any text set in the editor.
		textComp.text = string.Empty;
		
		StartCoroutine(TypeText());
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	
	/// <summary>
	/// Each letter waits one frame plus letterPause, so 50 letters at 0.2 s take at least 10
	/// seconds.
	/// </summary>
	IEnumerator TypeText()
	{
		foreach(char letter in message.ToCharArray())
		{
			textComp.text += letter;
			
			if(typeSound1)
			{
				// Volume is the saved sound setting divided by 6, so a setting of 3 plays at 0.5.
				AudioSource.PlayClipAtPoint(typeSound1, Camera.main.transform.position,PlayerPrefs.GetFloat("sound")/6);
			}

		
			yield return 0;

			yield return new WaitForSeconds (letterPause);
		}
		
		
	}
}
