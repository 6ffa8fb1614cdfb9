/*
 * Runs a timed speed boost for the Player-tagged helicopter. BoostStart and BoostStop switch it on
 * and off, and Update counts RemainingTime down from the last start time. While it runs, Update
 * pushes HeliController.speedmax toward twenty times its starting value and fills BoosterImage
 * with the share of time left. When the time runs out and boosts remain, one is taken from the
 * "boosts" PlayerPrefs count and the timer is refilled. The static bst flag lets other scripts see
 * whether a boost is on.
 */
using UnityEngine;

public class Booster : MonoBehaviour {

	public float BoostTime;               //Boost Dependent Parameters
	float elapsed;
	float t;
	public float RemainingTime;         //Remaining boost time
	bool boost;
	public GameObject Player;
	public UnityEngine.UI.Image BoosterImage;
	float tt;
	public MotionBlur mb1;
	public int BoosterCount;            //boost of no of times using the booster
	public GameObject BoosterBundle;
	public GameObject topBar;
	float InitSpeedPlayer;
	public static bool bst;
	public EllipsoidParticleEmitter NaturalLines;

	void Start () 
	{
		Player = GameObject.FindGameObjectWithTag ("Player");
		NaturalLines = Player.transform.Find ("NatureLines").gameObject.GetComponent<EllipsoidParticleEmitter>();
		// tt keeps the full boost length and is the divisor for the fill, because BoostStop
		// shrinks BoostTime to whatever time is left.
		tt = BoostTime;
		RemainingTime = BoostTime;
		mb1 = Camera.main.GetComponent<MotionBlur> ();

		// With no boosts owned, RemainingTime is zeroed, so Update's first branch never refills
		// the bar.
		if (BoosterCount == 0) {
			BoosterImage.fillAmount = 0;
			RemainingTime = 0;
		} else {
			BoosterImage.fillAmount = RemainingTime / tt;
		}
		// This captured speedmax is the base for both the twentyfold ramp and the ease back when
		// the boost ends.
		InitSpeedPlayer = Player.GetComponent<HeliController> ().speedmax;
	
	}
	
	void Update () 
	{
		if (RemainingTime > 0) {
			BoosterImage.fillAmount = RemainingTime / tt;

		} else if (RemainingTime <= 0 && boost == true) {
			boost = false;
			mb1.blurAmount = 0;
			BoosterImage.fillAmount = 0;
			print ("here");
		}


		if(boost) {
			// For example, with BoostTime 5 and t set at 10 s, Time.time 12 gives RemainingTime 3.
			elapsed = Time.time - t;
			RemainingTime = BoostTime - elapsed;
		}
		if (boost == true && RemainingTime > 0 && BoosterCount > 0 && Player) {
			Player.GetComponent<HeliController> ().speedmax = Mathf.Lerp(Player.GetComponent<HeliController> ().speedmax, InitSpeedPlayer * 20, Time.deltaTime * 5);
			if (HeliController.moving == false) {
				Player.transform.Translate (Vector3.forward * Time.deltaTime * Mathf.Lerp (Player.GetComponent<HeliController> ().speedmin, Player.GetComponent<HeliController> ().speedmax + 30, Time.deltaTime * 3));
			}
			NaturalLines.emit = true;
			mb1.blurAmount=Mathf.Lerp (0, 0.6f, Time.deltaTime * 40);
		} else if (RemainingTime <= 0.1f && BoosterCount > 0) {
			BoosterCount--;
			if (PlayerPrefs.GetInt ("boosts") > 0) {
				PlayerPrefs.SetInt ("boosts", PlayerPrefs.GetInt ("boosts") - 1);
				BoosterCount = PlayerPrefs.GetInt ("boosts");
				Debug.Log ("boosts_cycle" + PlayerPrefs.GetInt ("boosts").ToString ());

			}
			// The refill leaves boost set and resets t, so the next boost follows on without a new
			// BoostStart.
			if (BoosterCount > 0) {
				BoostTime = tt;
				RemainingTime = BoostTime;
				t = Time.time;
			}
		}

		if (boost == false) {
			if (Player != null) {
				NaturalLines.emit = false;
				Player.GetComponent<HeliController> ().speedmax = Mathf.Lerp (Player.GetComponent<HeliController> ().speedmax, InitSpeedPlayer, Time.deltaTime * 3);
			}
			mb1.blurAmount = 0;
		
		}

	}
	public void BoostStart() 
	{
		if (GameObject.Find ("Crosshair camera") != null && BoosterCount != 0) {
			GameObject.Find ("Crosshair camera").GetComponent<AudioSource> ().Play ();
		}
		boost = true;
		bst = true;
		t = Time.time;
	}

	public void BoostStop()
	{
		boost = false;
		bst = false;
		// Keeping the leftover time lets the next start resume it; stopping with 2 s left gives a
		// 2 s boost.
		BoostTime = RemainingTime;
	}

	public void showBoosterBundle()
	{
		Time.timeScale = 0;
		BoosterBundle.SetActive (true);
		topBar.SetActive (false);
	}

	public void HideBoosterBundle()
	{
		boost = false;
		Time.timeScale = 1;
		BoosterCount = PlayerPrefs.GetInt ("boosts");
		Debug.Log ("boosts_hide" + PlayerPrefs.GetInt ("boosts").ToString ());
		if (BoosterCount > 0) {
			// Closing the bundle resets the boost length to five seconds, whatever value BoostTime
			// had before.
			BoostTime = 5;
			tt = BoostTime;
			RemainingTime = BoostTime;
			BoosterImage.fillAmount = RemainingTime / tt;
		} 
		BoosterBundle.SetActive (false);
		topBar.SetActive (true);
	}

}
