/*
 * Single-barrel variant: one touch button fires bullets from this object's own position, with no
 * launcher alternation and no missile. Start builds the button's normal and pressed rectangles and
 * subscribes five touch callbacks, which OnDestroy removes. Update aims at Crosshair, raycasts for
 * bulletDirection and sets angle; the handlers fire only within 0 to 22 degrees, while gui1's
 * pause and mission flags are clear and time runs.
 */
using UnityEngine;

public class FireControllerBullet : MonoBehaviour
{

	public  Transform Crosshair;
	public GameObject bullet;
	/// <summary>
	/// Time of the last shot fired by a move or a held touch; a new touch ignores it.
	/// </summary>
	private float t;
 
	Rect RectFire, RectFireN, RectFireP;
	public  Texture Fire;
	private Vector3 bulletDirection;
	private float angle;
	public float FireForce;
	void Start()
	{
		t = Time.time;
		// Sits lower than the missile controller's bullet button; on a 1080-high screen it starts
		// at y 885.6 and is 162 px wide.
		RectFireN = new Rect(Screen.width * 0.8775f, Screen.height * 0.82f,
			Screen.height * 0.15f, Screen.height * 0.15f);
		RectFireP = new Rect(Screen.width * 0.8775f, Screen.height * 0.82f,
			Screen.height * 0.165f, Screen.height * 0.165f);
		RectFire = RectFireN;
		TouchHandler.stimulateMouseTouches = true;
		TouchHandler.SharedHandler().onTouchesBegin+= Begin1;
		TouchHandler.SharedHandler().onTouchesEnded+=Ended1;
		TouchHandler.SharedHandler().onTouchesCancelled+=Cancelled1;
		TouchHandler.SharedHandler().onTouchesMoved+=Moved1;
		TouchHandler.SharedHandler().onTouchesStationary+=Stationary1;

	}

	/// <summary>
	/// A fresh touch fires at once with no cooldown and does not update t, so taps are not limited
	/// to the 0.2 s rate of a held touch.
	/// </summary>
	void Begin1(int fid, Vector2 pos)
	{
		if (RectFire.Contains(pos) && angle >= 0 && angle <= 22 && !gui1.p
			&& !gui1.MComp && Time.timeScale != 0)
		{
			RectFire = RectFireP;
			if (PlayerPrefs.GetInt("sound", 1) == 1)
			{
				GetComponent<AudioSource>().Play();
			}
			GameObject Bullet =
				(GameObject) Instantiate(bullet, transform.position, transform.rotation);
			// A zero direction means the raycast found nothing, so the fallback pushes along
			// forward with 15000; otherwise the force scales with distance, because
			// bulletDirection is not normalized.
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
		}
	}
	void Ended1(int fid, Vector2 pos)
	{
		RectFire = RectFireN;
	}
	void Cancelled1(int fid, Vector2 pos)
	{
		RectFire = RectFireN;
	}
	void Moved1(int fid, Vector2 pos)
	{
		if (RectFire.Contains(pos) && angle >= 0 && angle <= 22 && !gui1.p
			&& !gui1.MComp && Time.timeScale != 0)
		{
			RectFire = RectFireP;
			// Holding or sliding on the button repeats fire at most every 0.2 s; with a last shot
			// at 5.0, the next comes at 5.2 or later.
			if (t + 0.2f > Time.time)
			{
				return;
			}
			if (PlayerPrefs.GetInt("sound", 1) == 1)
			{
				GetComponent<AudioSource>().Play();
			}
			GameObject Bullet =
				(GameObject) Instantiate(bullet, transform.position, transform.rotation);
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
			
			
		}
		else
		{
			// Sliding off the button restores its normal size.
			RectFire = RectFireN;
		}
	}
	void Stationary1(int fid, Vector2 pos)
	{
		if (RectFire.Contains(pos) && angle >= 0 && angle <= 22 && !gui1.p
			&& !gui1.MComp && Time.timeScale != 0)
		{
			RectFire = RectFireP;
			if (t + 0.2f > Time.time)
			{
				return;
			}
			if (PlayerPrefs.GetInt("sound", 1) == 1)
			{
				GetComponent<AudioSource>().Play();
			}
			GameObject Bullet =
				(GameObject) Instantiate(bullet, transform.position, transform.rotation);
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
		}
		else
		{
			RectFire = RectFireN;
		}
	}
	void OnDestroy()
	{
		TouchHandler.SharedHandler().onTouchesBegin-= Begin1;
		TouchHandler.SharedHandler().onTouchesEnded-=Ended1;
		TouchHandler.SharedHandler().onTouchesCancelled-=Cancelled1;
		TouchHandler.SharedHandler().onTouchesMoved-=Moved1;
		TouchHandler.SharedHandler().onTouchesStationary-=Stationary1;

		
	}

	// Update is called once per frame
	void Update()
	{
		transform.LookAt(Crosshair);
		RaycastHit hit;
		if (Physics.Raycast(Crosshair.position, -Crosshair.forward, out hit))
		{
			Debug.DrawLine(Crosshair.position, hit.point, Color.red);
			bulletDirection = hit.point - transform.position;
		}
		else
		{
			bulletDirection = new Vector3(0, 0, 0);
		}
		float cosAngle = Vector3.Dot(transform.forward, transform.parent.forward);
		cosAngle = cosAngle / (transform.forward.magnitude * transform.parent.forward.magnitude);
		float arcAngle = Mathf.Acos(cosAngle);
		// Converts radians to degrees; a cosine of 1 gives 0 degrees, the only exact-aim case.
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
		if (!gui1.p && !gui1.MComp && !gui1.MFail && Time.timeScale != 0)
		{
			GUI.DrawTexture(RectFire, Fire);
		}
	}
}
