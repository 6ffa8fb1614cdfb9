using UnityEngine;

public class testeeee : MonoBehaviour {
	
	public float minimum=10f;
	public float maximum=20f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs "yes" to the Unity console. It is public and takes no parameters, so it can be bound to
	/// a UI event.
	/// </summary>
	public void entr( )
	{
		print ("yes");
	}
	public void exit( )
	{
		print ("exit");
	}
}
