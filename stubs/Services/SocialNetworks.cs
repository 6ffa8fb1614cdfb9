// Stand-in for the native share plugin's SocialNetworks: prints the share it would open.
using UnityEngine;

public static class SocialNetworks {
	public static void ShareURL(string title, string url) {
		Debug.Log("SocialNetworks: share \"" + title + "\" " + url);
	}
}
