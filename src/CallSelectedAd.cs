/*
 * Holds an ad action picked in the inspector as PerformThis and branches on it. The public static
 * showAdmobInterstitial flag starts true and can be read or set by other scripts.
 */
using UnityEngine;

public class CallSelectedAd : MonoBehaviour {

	public static bool showAdmobInterstitial = true;


	// Use this for initialization
	void Start () {

	}


	void Awake()
	{

	}


	void OnEnable()
	{

		// OnEnable runs on every activation, so this branch is taken each time the object is
		// turned on, not only once.
		switch(action)
		{
		case(PerformThis.CallHeyzap):


			break;
		case(PerformThis.CallChartboost):

			break;
		case(PerformThis.CallLeadBolt):

			break;
		case(PerformThis.CallAdMobBanner):


			break;
		case(PerformThis.CallAdMobInterstitial):


			break;
		case(PerformThis.HideAdmobBanner):
		
			break;
		case(PerformThis.HideAdmobInterstitial):

			break;
		}


	}
	
	// Update is called once per frame
	void Update () 
	{


		
	
	}

	public enum PerformThis
	{
		CallHeyzap,
		CallChartboost,
		CallLeadBolt,
		CallAdMobBanner,
		CallAdMobInterstitial,
		HideAdmobBanner,
		HideAdmobInterstitial
	}

	public PerformThis action;
	
}
