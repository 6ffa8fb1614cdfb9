/*
 * Makes the material's alpha pulse 0.01 per frame. It rises after dropping below 0.4 and falls
 * after passing 0.9, and it keeps its direction while in between.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{

	private Renderer myRenderer;
	private bool glow = false;


	// Use this for initialization
	void Start () {
		myRenderer = gameObject.GetComponent<Renderer>();
	
	}
	
	// Update is called once per frame
	void Update () {

		if (myRenderer.material.color.a < 0.4f) 
		{
						glow = true;
				} else 
		{
			if(myRenderer.material.color.a > 0.9f )
			glow = false;
				}
		
		
		if (glow == true) 
		{
			myRenderer.material.color += new Color (0, 0, 0, .01f);
				} 
		else 
				{
			myRenderer.material.color -= new Color (0, 0, 0, .01f);

				}
		
			
	
	}
}
