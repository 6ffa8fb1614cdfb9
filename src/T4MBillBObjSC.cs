/*
 * Holds Renderer and Transform references that are hidden from the Inspector and has no behaviour.
 */
using UnityEngine;

public class T4MBillBObjSC : MonoBehaviour
{
	[HideInInspector]
	public Renderer Render;
	[HideInInspector]
	public	Transform Transf;
}
