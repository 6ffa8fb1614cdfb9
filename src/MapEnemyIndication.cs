/*
 * Moves a map indicator by the player's displacement since Start. World X maps to indicator X, and
 * world Z maps to indicator Y with the sign reversed.
 */
using UnityEngine;

public class MapEnemyIndication : MonoBehaviour {
    public Transform player;
    public RectTransform playerIndicator;
    Vector3 OriginalIndicatorPosition;
    Vector3 OriginalPosition;
    private Vector3 offset = Vector3.zero;
	// Use this for initialization
	void Start () {
        player = player ? player : GameObject.FindGameObjectWithTag("Player").transform;
        OriginalPosition = player.position;
        OriginalIndicatorPosition = playerIndicator.position;
	}
	
	// Update is called once per frame
	void Update () {
        offset = player.position - OriginalPosition;
        print(offset);
        // If the player moved +3 along x and +2 along z, the indicator shifts +3 in x and -2 in y,
        // one world unit per indicator unit.
        playerIndicator.position = new Vector3(OriginalIndicatorPosition.x + (offset.x), OriginalIndicatorPosition.y  - (offset.z), OriginalIndicatorPosition.z);
	}
}
