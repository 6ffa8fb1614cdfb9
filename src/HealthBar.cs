/*
 * Draws a world-anchored health bar above this object with immediate-mode GUI. Update projects a
 * point just above the object to screen space. OnGUI flips that point into GUI coordinates and
 * draws one bar sized from current HP and another fixed at the starting HP's width, both centered
 * there, but only while the renderer is visible and play runs.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {

    public Vector2 HealthbarPos;
private float HealthWidth;
 public Texture HealthTex,HealthTex1;
public Renderer Itself;
float wid;	

	// Use this for initialization
	void Start () {

    wid = gameObject.GetComponent<DamageManager>().HP * Screen.width*0.00015f;	
  	
	}
   	
	// Update is called once per frame
	void Update () {

HealthbarPos= (Vector2)Camera.main.WorldToScreenPoint(transform.position+new Vector3(0,0.015f,0));
		
       
	
	}

		
        void OnGUI()
        {
            HealthWidth = gameObject.GetComponent<DamageManager>().HP * Screen.width*0.00015f;
			if(Itself.isVisible && !gui1.p && !gui1.MComp && Time.timeScale != 0){
            GUI.DrawTexture(new Rect(HealthbarPos.x  - HealthWidth / 2,
                Screen.height - (HealthbarPos.y) - Screen.height*0.025f,HealthWidth, Screen.height*0.009f ), HealthTex);
			
			GUI.DrawTexture(new Rect(HealthbarPos.x  - wid / 2,
                Screen.height - (HealthbarPos.y)- Screen.height*0.025f , wid, Screen.height*0.01f), HealthTex1);
		}
		}
	
}
