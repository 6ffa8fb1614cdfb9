using UnityEngine;

/// <summary>
/// Briefly makes the body kinematic, then hands it back to physics.
/// </summary>
public class velocityMinimizer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
    
    }
	
	// Update is called once per frame
	void Update ()
	{
        Rigidbody body = GetComponent<Rigidbody>();
        body.velocity = body.velocity.normalized;
	}

    void off()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        // on() is called by name here, so renaming it stops the body from being released.
        Invoke("on", 0.3f);
        
    }

    void on()
    {
        GetComponent<Rigidbody>().isKinematic = false;
    }
}
