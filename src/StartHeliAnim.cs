using UnityEngine;

public class StartHeliAnim : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Eases toward a fixed local point, covering a share of the remaining gap each frame, so
        // it slows as it nears and never quite arrives.
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(-0.019f, 5.5f, -3.64f), Time.deltaTime * 2);
	}
}
