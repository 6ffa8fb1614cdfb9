/*
 * Shows or hides this indicator's sprite or particle renderer each frame and keeps it turned
 * toward a point high above the world origin. While the shared map flag is set it is always shown;
 * otherwise it is shown only when the player is near enough.
 */
using UnityEngine;

public class IndicatorDistance : MonoBehaviour {
	public Transform player;
	private float activeDistance = 22f;
	public static bool isShowingMap = false;

	void Start () {
		// Falls back to the object tagged "Player" when no transform is assigned in the inspector.
		player = player == null ? GameObject.FindWithTag("Player").transform : player;
		// The map flag is static and shared by every indicator, so each indicator clears it again
		// when it starts.
		isShowingMap = false;
	}
	
	void Update () {
		if(isShowingMap){
			if(GetComponent<SpriteRenderer>()){
				GetComponent<SpriteRenderer>().enabled = isShowingMap;
			}else{
				GetComponent<ParticleRenderer>().enabled = isShowingMap;
			}
			
		}else{
			if(GetComponent<SpriteRenderer>()){
				// The point is moved to the player's height, so only horizontal distance counts:
				// offsets of 12 and 16 give 20, which is under 22, so the sprite shows. The sprite
				// branch measures from the parent; the particle branch measures from this object.
				GetComponent<SpriteRenderer>().enabled = Vector3.Distance(new Vector3(transform.parent.position.x, player.position.y, transform.parent.position.z), player.position) < activeDistance;
			}else{
				GetComponent<ParticleRenderer>().enabled = Vector3.Distance(new Vector3(transform.position.x, player.position.y, transform.position.z), player.position) < activeDistance;
			}
		}
		transform.LookAt(new Vector3(0f,1000f,0f));
	}
}
