/*
 * Shows the player's health as ten UI images, along with the saved cash value. Start finds the
 * Player-tagged object, records its starting HP and schedules accelerometer calibration; when
 * manual calibration is saved, it also hides the button and calibrates at once and again after 0.4
 * s. Update turns current HP into a percentage and swaps the highest images to the Empty sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthController : MonoBehaviour {

	
public Image I1, I2, I3, I4, I5, I6, I7, I8, I9, I10;
public Sprite Empty;
GameObject Heli ;
	float TotalHealth;
public Text dollars;
public GameObject CalliberateButton;
	void Awake () {
	
	

	}
	void Start () {
	if(PlayerPrefs.GetInt("manualcalib") == 1){
		CalliberateButton.SetActive(false);
		Calliberate();
		Invoke("Calliberate", 0.4f);
				 }

		Heli = GameObject.FindGameObjectWithTag("Player");
		// This starting HP is the 100% mark for every later frame.
		TotalHealth = Heli.GetComponent<DamageManager>().HP;
		Invoke("Calliberate", 1.0f);
	}

	public void Calliberate(){
	AccelerometerCalibrator.Calliberate();
	}
	
	public void back(){
	Application.LoadLevel("mainmenu");
	}
	
	// Update is called once per frame
	void Update () {
	dollars.text = PlayerPrefs.GetInt("cash",0).ToString();
	// Once the player object is gone, every image is emptied.
	if(Heli)
		{
		// Example: 55 HP of 100 gives 55, so I10 to I6 become Empty; at 96% or more no image
		// changes, and no branch puts a sprite back.
		float per = Heli.GetComponent<DamageManager>().HP/TotalHealth * 100 ;
		if(per>= 90 && per< 96){
		I10.sprite = Empty;
		}
		else if(per >= 80 && per < 90){
		I10.sprite = Empty;
		I9.sprite = Empty;
		}
		else if(per >= 70 && per < 80){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		}
		else if(per >= 60 && per < 70){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		}
		else if(per >= 50 && per < 60){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		I6.sprite = Empty;
		}
		else if(per >= 40 && per < 50){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		I6.sprite = Empty;
		I5.sprite = Empty;
		}
		else if(per >= 30 && per < 40){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		I6.sprite = Empty;
		I5.sprite = Empty;
		I4.sprite = Empty;
		}
		else if(per >= 20 && per < 30){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		I6.sprite = Empty;
		I5.sprite = Empty;
		I4.sprite = Empty;
		I3.sprite = Empty;
		}
		else if(per >= 10 && per < 20){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		I6.sprite = Empty;
		I5.sprite = Empty;
		I4.sprite = Empty;
		I3.sprite = Empty;
		I2.sprite = Empty;
		}
		else if(per<10){
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		I6.sprite = Empty;
		I5.sprite = Empty;
		I4.sprite = Empty;
		I3.sprite = Empty;
		I2.sprite = Empty;
		I1.sprite = Empty;
		}
		}
		else{
		I10.sprite = Empty;
		I9.sprite = Empty;
		I8.sprite = Empty;
		I7.sprite = Empty;
		I6.sprite = Empty;
		I5.sprite = Empty;
		I4.sprite = Empty;
		I3.sprite = Empty;
		I2.sprite = Empty;
		I1.sprite = Empty;	
		}
	}
}
