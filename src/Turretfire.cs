/*
 * Turns a turret toward an object carrying TargetTag and fires a WeaponLauncher at it. Start picks
 * a random target from all tagged objects. FixedUpdate re-picks when the target is gone, rotates
 * toward it and checks line of sight by raycast. It shoots only when in range, roughly facing the
 * target and at least delay seconds after the last shot.
 */
using UnityEngine;

public class Turretfire : MonoBehaviour {
	
	public GameObject target;
	public GameObject[] targetPool;
	public int Range;
	public WeaponLauncher weapon;
	public float delay;
	/// <summary>
	/// Time of the last shot. Start seeds it with the start time, so the first shot also waits for
	/// delay.
	/// </summary>
	private float t;
	
	/// <summary>
	/// Set by the latest raycast; if the ray hits nothing, it keeps its previous value.
	/// </summary>
	private bool fire;
	
	public string TargetTag;
	
	// Use this for initialization
	void Start () {
		 t = Time.time;
		if(TargetTag == string.Empty)
		{
			print(gameObject.name);
		}
		
		targetPool = GameObject.FindGameObjectsWithTag(TargetTag);

		if(target == null && targetPool.Length > 0)
		{
			target = targetPool[Random.Range(0, targetPool.Length)] ;
		}
	}
	
	void FixedUpdate () {
		
		if(target == null && targetPool.Length > 0)
		{
			target = targetPool[Random.Range(0, targetPool.Length)] ;
		}
		else if(target)
		{
			//look at target
			
			Quaternion newRotation = Quaternion.LookRotation(target.transform.position - transform.position);
			
			// Eases a fraction of the way each step: at a 0.02 s step, a tenth of the remaining
			// rotation.
			transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, Time.deltaTime * (5));
			
			float dist = Vector3.Distance(transform.position, target.transform.position);
			RaycastHit hit;
			
			Vector3 dir = (target.transform.position - transform.position).normalized;
			
			
			if (Physics.Raycast(transform.position, dir, out hit)){
				Debug.DrawLine(transform.position, hit.point, Color.green);
				// Any collider with TargetTag counts, not only target itself.
				if(hit.collider.tag == TargetTag)
				{
					fire = true;
				}
				else
				{
					fire = false;
				}
			}
			
			
			if(dist < Range && fire)
			{
				Vector3 targetDir = (target.transform.position - transform.position).normalized;
				
				float angle = Vector3.Dot(targetDir, transform.forward);

				// A dot product of unit vectors is the cosine of their angle, so above 0.9 means
				// within about 26 degrees of forward.
				if(angle > 0.9f)
				{
					// With delay 2 and the last shot at 10 s, nothing fires before 12 s.
					if(!weapon || t + delay > Time.time )
					{
						return;
					}
					
					weapon.Shoot();
					t = Time.time;
				}
			}
		}
	}
}
