/*
 * A static string for a previous scene's name, kept across scene loads.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public static string PreviousScene;
}
