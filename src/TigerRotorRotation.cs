using UnityEngine;

public class TigerRotorRotation : MonoBehaviour {
	public int speed;
	public bool x;
	public bool y;
	public bool z;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only one axis is used. z wins over x, and with neither set it spins around local y.
		// speed is degrees per second, and a negative value reverses the spin.
		if (z)
			transform.Rotate(0, 0,Time.deltaTime * speed);
		else if (x)
			transform.Rotate(Time.deltaTime * speed, 0, 0);
		else
			transform.Rotate(0,Time.deltaTime * speed, 0);
	}
}
