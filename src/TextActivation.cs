using UnityEngine;

public class TextActivation : MonoBehaviour {
	public GameObject Description;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Description mirrors this object's active state. The null check lets the field stay empty.
	/// </summary>
	void OnEnable()
	{
		if (Description) {
			Description.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable()
	{
		if (Description) {
			Description.SetActive(false);
		}
	}
}
