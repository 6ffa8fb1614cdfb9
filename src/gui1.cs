/*
 * Holds the level's pause, mission-end and guided-missile state, and drives the player health bar.
 * The fire controllers and health displays read the static flags p, MComp and MFail to block input
 * and drawing; Start resets them because statics keep their values across scene loads. Pausing,
 * mission completion and failure each stop time by setting timeScale to 0, and the buttons that
 * leave those screens set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gui1 : MonoBehaviour
{
	public GameObject MC, MF;
	public static bool p;
	public GameObject PauseMenu, TopBar;
	private bool flag;
	public static bool MFail, MComp;
	public int guidedMissileNum;
	public WeaponLauncher GuidedMissile;
	public GameObject GMissileBundle, BoostBundle;
	float t;
	bool chk, chk2, Pchk;
	public GameObject Crshr, Player;
	public Image PlayerHealth;
	public Text PlayerHealthTex;
float Php, PhpTemp;
	void Awake()
	{
		AudioListener.volume = PlayerPrefs.GetFloat("sound", 0);
		if (PlayerPrefs.GetInt("ads") == 0)
		{
		}
	}

	void Start()
	{
	  Crshr = GameObject.FindGameObjectWithTag("Crosshair");
        Player = GameObject.FindGameObjectWithTag("Player");
		
		Time.timeScale = 1.0f;
		MComp = false;
		MFail = false;
		p = false;
		t = Time.time;

	  GuidedMissile = Player.GetComponentInChildren<WeaponLauncher>();
		// Launcher ammo becomes its own count plus the saved missile count plus guidedMissileNum;
		// for example, 0 + 3 + 2 = 5.
		GuidedMissile.Ammo = GuidedMissile.Ammo + PlayerPrefs.GetInt("guidedmissile")+guidedMissileNum;
		if (GuidedMissile.Ammo == 0)
		{
		}

	  
		PhpTemp = Player.GetComponent<DamageManager>().HP;
		Php = PhpTemp;
		print(PhpTemp);
	} 

	void Update() 
	{
		
	   if(Player){
	   	Php = Player.GetComponent<DamageManager>().HP;
	   	// The bar's x scale is the share of starting HP left; 75 of 100 gives 0.75 and the text
	   	// 75%.
	   	PlayerHealth.rectTransform.localScale = new Vector3(Php/PhpTemp, PlayerHealth.rectTransform.localScale.y, PlayerHealth.rectTransform.localScale.z);
	   	PlayerHealthTex.text = Mathf.RoundToInt(Php/PhpTemp*100).ToString() + "%";
	   }
       else
	   { 
	   	PlayerHealth.rectTransform.localScale = new Vector3(0, PlayerHealth.rectTransform.localScale.y, PlayerHealth.rectTransform.localScale.z);
	   	PlayerHealthTex.text = "0 %";
	   }
	}

	void MFsound()
	{
		if (PlayerPrefs.GetInt("ads") == 0)
		{
		}
		print("mission failed");
		Time.timeScale = 0;
		MF.SetActive(true);
	}

	public void replay()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);

	}

	public void Menu()
	{
		Time.timeScale = 1;
		Application.LoadLevel("MissionsNew");
	}

	public void next()
	{
		Time.timeScale = 1;
		// Only the four listed scenes lead on; from any other scene this only restores time.
		if (Application.loadedLevelName == "GamePlay1n")
		{
			Application.LoadLevel("GamePlay2nCut");
		}
		else if (Application.loadedLevelName == "GamePlay2n")
		{
			Application.LoadLevel("GamePlay3nCut");
		}
		else if (Application.loadedLevelName == "GamePlay3n")
		{
			Application.LoadLevel("GamePlay4nCut");
		}
		else if (Application.loadedLevelName == "GamePlay4n")
		{
			Application.LoadLevel("GamePlay5nCut");
		}
	}


	public void pause()
	{
		if (!MComp && !MFail && !MF.activeInHierarchy && !MC.activeInHierarchy
			&& !GMissileBundle.activeInHierarchy)
		{
			p = true;
			TopBar.SetActive(false);
			PauseMenu.SetActive(true);
			// Time stops about 0.35 s after the pause menu opens, through mediation and then
			// timeStop, and unpause cancels both if it comes first.
			Invoke("mediation", 0.1f);

		}
	}

	void mediation()
	{
		if (PlayerPrefs.GetInt("ads") == 0)
		{
		}

		Invoke("timeStop", 0.25f);
	}

	void timeStop()
	{
		Time.timeScale = 0;
		Pchk = true;

	}

	public void unpause()
	{
		if (!MF.activeInHierarchy && !MC.activeInHierarchy && !GMissileBundle.activeInHierarchy)
		{
			// A pause still on its way to stopping time is called off.
			CancelInvoke("mediation");
			CancelInvoke("timeStop");
			Time.timeScale = 1;
			p = false;
			AccelerometerCalibrator.Calliberate();
			PauseMenu.SetActive(false);
			TopBar.SetActive(true);

			if (PlayerPrefs.GetInt("ads") == 0)
			{
			}
		}
	}

	public void Missioncomplete()
	{
		MComp = true;
		TopBar.SetActive(false);
		// MComp is set at once so firing stops, while the dialog and the time stop follow 0.7 s
		// later.
		Invoke("dialg", 0.7f);
	}

	void dialg()
	{
		if (PlayerPrefs.GetInt("ads") == 0)
		{
		}
		MC.SetActive(true);
		Time.timeScale = 0;
	}

	public void FireGMissile()
	{
		// With ammo left, only the saved count is reduced, and never below 0; with none left, the
		// missile offer opens and the top bar hides.
		if (GuidedMissile.Ammo > 0)
		{
			if (PlayerPrefs.GetInt("guidedmissile") > 0)
			{

				PlayerPrefs.SetInt("guidedmissile", PlayerPrefs.GetInt("guidedmissile") - 1);
			}


		}
		else if (!MFail && !MComp&&GMissileBundle)
		{
			GMissileBundle.SetActive(true);
			TopBar.SetActive(false);
		}
	}

	public void closeGMissileBundle()
	{
		Time.timeScale = 1;
		// Ammo is replaced by the saved count, not added to it.
		GuidedMissile.Ammo = PlayerPrefs.GetInt("guidedmissile");
		GMissileBundle.SetActive(false);
		TopBar.SetActive(true);
	}
}
