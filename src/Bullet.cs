/*
 * Removes the projectile after five seconds or on its first collision. On a collision it spawns
 * miniExplosion at the first contact point and removes that after one second. Objects tagged "cub"
 * that it hits are destroyed too, and objects tagged "arms" are passed through.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Destroy(gameObject,5);


	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnCollisionEnter(Collision col)
	{
		print ("collision");

		if (col.gameObject.tag == "cub")
		{


			ContactPoint contact = col.contacts[0];

		
			GameObject miniExplode = Instantiate (miniExplosion, contact.point, transform.rotation) as GameObject;
			Destroy(col.gameObject);
			
			Destroy(gameObject);
			Destroy (miniExplode, 1.0f);
			
			
		} 
		else if (col.gameObject.tag != "arms")
		{
			ContactPoint contact = col.contacts[0];
		
			GameObject miniExplode = Instantiate (miniExplosion, contact.point, transform.rotation) as GameObject;

			Destroy(gameObject);
				
				Destroy (miniExplode, 1.0f);
		}


	}
	
	
	
	
	public GameObject miniExplosion;


}
