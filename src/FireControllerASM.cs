/*
 * Fires two weapons from on-screen touch buttons: a guided missile through mesileLauncher, and
 * bullets that alternate between the left and right launchers. Start builds each button's normal
 * and pressed rectangles and subscribes five touch callbacks, which OnDestroy removes again.
 * Update aims the launchers at Crosshair, raycasts for a target point to set bulletDirection, and
 * computes angle, the gap between this transform's forward and its parent's; bullets fire only
 * while that angle is 0 to 22 degrees. Every handler checks gui1's static pause and mission flags
 * and a nonzero timeScale, and both weapons share the cooldown stamp t.
 */
using UnityEngine;

public class FireControllerASM : MonoBehaviour
{

	private int mesileFID = -1;
	public WeaponLauncher mesileLauncher;
	public  Transform Crosshair;
	public GameObject bullet;
	/// <summary>
	/// Time of the last shot of either weapon; missiles wait 0.5 s after it (FireRate on a move)
	/// and bullets 0.4 s, so firing one weapon also delays the other.
	/// </summary>
	float t;
	/// <summary>
	/// The M rectangles belong to the missile button and the others to the bullet button; N is the
	/// normal size, P is 10% larger for the pressed look, and RectFire and RectFireM hold whichever
	/// size is current for both hit tests and drawing.
	/// </summary>
	Rect RectFire, RectFireN, RectFireP, RectFireM, RectFireMN, RectFireMP;
	public  Texture Fire, FireRocket;
	private Vector3 bulletDirection;
	public Transform Rightlauncher, Leftlauncher, launcher;
	/// <summary>
	/// Degrees between this object's forward and its parent's forward; Update refreshes it and
	/// every bullet branch reads it.
	/// </summary>
	float angle;
	public float FireForce;
	/// <summary>
	/// Counts bullets fired; its parity picks which launcher the next bullet leaves from.
	/// </summary>
	private int chk;
	public GUISkin guiSkin;
	void OnDestroy()
	{
		TouchHandler.SharedHandler().onTouchesBegin-= Begin;
		TouchHandler.SharedHandler().onTouchesEnded-=Ended;
		TouchHandler.SharedHandler().onTouchesCancelled-=Cancelled;
		TouchHandler.SharedHandler().onTouchesMoved-=Moved;
		TouchHandler.SharedHandler().onTouchesStationary-=Stationary;

		
	}
    void Start()
	{
	

		// Bullets start from the left launcher, and each shot then swaps the launcher.
		launcher=Leftlauncher;
		t = Time.time;
		// Both sides use Screen.height so the buttons stay square; on 1920x1080 the bullet button
		// sits at x 1501.4, y 810 and is 162 px wide, or 178.2 px when pressed.
		RectFireMN = new Rect(Screen.width * 0.8775f, Screen.height * 0.64f,
			Screen.height * 0.15f, Screen.height * 0.15f);
		RectFireMP = new Rect(Screen.width * 0.8775f, Screen.height * 0.64f,
			Screen.height * 0.165f, Screen.height * 0.165f);
		RectFireM = RectFireMN;		
		RectFireN = new Rect(Screen.width * 0.782f, Screen.height * 0.75f,
		                    Screen.height * 0.15f, Screen.height * 0.15f);
		RectFireP = new Rect(Screen.width * 0.782f, Screen.height * 0.75f,
			Screen.height * 0.165f, Screen.height * 0.165f);
		RectFire = RectFireN;
		
		// Lets mouse input arrive through the same touch callbacks.
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin+= Begin;
		TouchHandler.SharedHandler().onTouchesEnded+=Ended;
		TouchHandler.SharedHandler().onTouchesCancelled+=Cancelled;
		TouchHandler.SharedHandler().onTouchesMoved+=Moved;
		TouchHandler.SharedHandler().onTouchesStationary+=Stationary;
	}
	void Begin(int fid, Vector2 pos)
	{
		// The missile is checked first with no else, so the same touch can also reach the bullet
		// check; if the missile cooldown blocks, the whole method returns and the bullet check is
		// skipped as well.
		if (RectFireM.Contains(pos) && !gui1.p && !gui1.MComp && Time.timeScale != 0)
		{	if (t + 0.5f > Time.time)
			{
				return;
			}
		
			// gui1.FireGMissile runs before Shoot, so it opens the missile offer when Ammo is
			// already zero.
			GameObject.Find("GUI").GetComponent<gui1>().FireGMissile();
			mesileLauncher.Shoot();
			RectFireM = RectFireMP;
			t = Time.time;
		}
		if (RectFire.Contains(pos) && angle >= 0 && angle <= 22 && !gui1.p
			&& !gui1.MComp && Time.timeScale != 0)
		{
			// The pressed size is shown even when the cooldown then blocks the shot.
			RectFire = RectFireP;
			// Example: with t at 10.0, a touch at 10.3 returns because 10.4 is later than 10.3,
			// while a touch at 10.5 fires.
			if (t + 0.4f > Time.time)
			{
				return;
			}
			// An even count fires from the current launcher and switches to the right one; an odd
			// count fires and switches back to the left; the two branches differ only in that
			// switch.
			if (chk % 2 == 0)
			{
				if (PlayerPrefs.GetInt("sound", 1) == 1)
				{
					GetComponent<AudioSource>().Play();
				}
				GameObject Bullet =(GameObject) Instantiate(bullet, launcher.position, launcher.rotation);
				// A zero direction means Update's raycast hit nothing, so the bullet is pushed
				// along forward with a fixed 15000; otherwise the force grows with distance,
				// because bulletDirection is not normalized.
				if (bulletDirection == Vector3.zero)
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(transform.forward * 15000);
				}
				else
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(bulletDirection * FireForce);
				}
				t = Time.time;
				chk++;
				launcher = Rightlauncher;
			}
			else
			{
				if (PlayerPrefs.GetInt("sound", 1) == 1)
				{
					GetComponent<AudioSource>().Play();
				}
				GameObject Bullet =(GameObject) Instantiate(bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero)
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(transform.forward * 15000);
				}
				else
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(bulletDirection * FireForce);
				}
				t = Time.time;
				chk++;
				launcher = Leftlauncher;

			}
		}

	}
	/// <summary>
	/// Runs for a held touch, so holding a button keeps firing at the cooldown rate; a held touch
	/// outside both buttons restores their normal sizes.
	/// </summary>
	void Stationary(int fid, Vector2 pos)
	{
		if (RectFireM.Contains(pos) && !gui1.p && !gui1.MComp && Time.timeScale != 0)
		{	RectFireM = RectFireMP;
			if (t + 0.5f > Time.time)
			{
								return;
			}
		
			GameObject.Find("GUI").GetComponent<gui1>().FireGMissile();
			mesileLauncher.Shoot();
			RectFireM = RectFireMP;
			t = Time.time;
		}
		else if (RectFire.Contains(pos) && angle >= 0 && angle <= 22 && !gui1.p
			&& !gui1.MComp && Time.timeScale != 0)
		{
			RectFire = RectFireP;
			if (t + 0.4f > Time.time)
			{
				return;
			}
			if (chk % 2 == 0)
			{
				if (PlayerPrefs.GetInt("sound", 1) == 1)
				{
					GetComponent<AudioSource>().Play();
				}
				GameObject Bullet =(GameObject) Instantiate(bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero)
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(transform.forward * 15000);
				}
				else
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(bulletDirection * FireForce);
				}
				t = Time.time;
				chk++;
				launcher = Rightlauncher;
			}
			else
			{
				if (PlayerPrefs.GetInt("sound", 1) == 1)
				{
					GetComponent<AudioSource>().Play();
				}
				GameObject Bullet =(GameObject) Instantiate(bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero)
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(transform.forward * 15000);
				}
				else
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(bulletDirection * FireForce);
				}
				t = Time.time;
				chk++;
				launcher = Leftlauncher;

			}
		}
		else
		{
			RectFireM = RectFireMN;
			RectFire = RectFireN;
		}
	}
	/// <summary>
	/// Lifting or cancelling any touch restores both buttons to normal size, whichever finger it
	/// was.
	/// </summary>
	void Ended(int fid, Vector2 pos)
	{
		RectFireM = RectFireMN;
		RectFire = RectFireN;
	}
	void Cancelled(int fid, Vector2 pos)
	{
	    RectFireM = RectFireMN;
		RectFire = RectFireN;

	}
	/// <summary>
	/// Behaves like Stationary, except that the missile cooldown is the launcher's FireRate instead
	/// of 0.5 s.
	/// </summary>
	void Moved(int fid, Vector2 pos)
	{
		if (RectFireM.Contains(pos) && !gui1.p && !gui1.MComp && Time.timeScale != 0)
		{  RectFireM = RectFireMP;
			if (t + mesileLauncher.FireRate > Time.time)
			{
				return;
			}
			
			GameObject.Find("GUI").GetComponent<gui1>().FireGMissile();
			mesileLauncher.Shoot();
			RectFireM = RectFireMP;
			t = Time.time;
		}
		else if (RectFire.Contains(pos) && angle >= 0 && angle <= 22 && !gui1.p
			&& !gui1.MComp && Time.timeScale != 0)
		{
			RectFire = RectFireP;
			if (t + 0.4f > Time.time)
			{
				return;
			}
			if (chk % 2 == 0)
			{
				if (PlayerPrefs.GetInt("sound", 1) == 1)
				{
					GetComponent<AudioSource>().Play();
				}
				GameObject Bullet =(GameObject) Instantiate(bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero)
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(transform.forward * 15000);
				}
				else
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(bulletDirection * FireForce);
				}
				t = Time.time;
				chk++;
				launcher = Rightlauncher;
			}
			else
			{
				if (PlayerPrefs.GetInt("sound", 1) == 1)
				{
					GetComponent<AudioSource>().Play();
				}
				GameObject Bullet =(GameObject) Instantiate(bullet, launcher.position, launcher.rotation);
				if (bulletDirection == Vector3.zero)
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(transform.forward * 15000);
				}
				else
				{
					Bullet.GetComponent<Rigidbody>().
		                AddForce(bulletDirection * FireForce);
				}
				t = Time.time;
				chk++;
				launcher = Leftlauncher;

			}
		}
		else
		{
			RectFireM = RectFireMN;
			RectFire = RectFireN;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// This object and both launchers face Crosshair every frame.
		transform.LookAt(Crosshair);
		Rightlauncher.LookAt(Crosshair);
		Leftlauncher.LookAt(Crosshair);
		RaycastHit hit;
		// The ray starts at the crosshair and points back along its forward axis; the direction is
		// measured from the launcher that fires next.
		if (Physics.Raycast(Crosshair.position, -Crosshair.forward, out hit))
		{
			Debug.DrawLine(Crosshair.position, hit.point, Color.red);
			bulletDirection = hit.point - launcher.position;
		}
		else
		{
			bulletDirection = new Vector3(0, 0, 0);
		}
		// Dividing by the magnitudes turns the dot product into a cosine; a cosine of 0.95 gives
		// 0.318 rad, about 18.2 degrees, so firing is allowed and the crosshair shows, while 0.9
		// gives about 25.8 degrees and hides it.
		float cosAngle = Vector3.Dot(transform.forward, transform.parent.forward);
		cosAngle = cosAngle / (transform.forward.magnitude * transform.parent.forward.magnitude);
		float arcAngle = Mathf.Acos(cosAngle);
		angle = arcAngle * 180 / 3.1415927f;
		if (angle >= 0 && angle <= 22)
		{
		    Crosshair.gameObject.GetComponent<Renderer>().enabled = true;
		}
		else
		{
		    Crosshair.gameObject.GetComponent<Renderer>().enabled = false;
		}
	    

	}
	    
	void OnGUI()
	{
		GUI.skin = guiSkin;
		// The font scales with screen width; 1920/35 is 54 in integer division.
		guiSkin.customStyles[0].fontSize = Screen.width/35;
		// The buttons and ammo count are hidden while paused, after mission end or failure, or
		// while time is stopped.
		if (!gui1.p && !gui1.MComp && !gui1.MFail && Time.timeScale != 0)
		{
			GUI.DrawTexture(RectFire, FireRocket);
			GUI.Label(new Rect(Screen.width * 0.89f, Screen.height * 0.775f, Screen.width*0.1f, Screen.height*0.1f), mesileLauncher.Ammo.ToString(),guiSkin.customStyles[0]);
			GUI.DrawTexture(RectFireM, Fire);
		
		}
	}
}
