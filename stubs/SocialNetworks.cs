// A stand-in for the social sharing plug-in, not the plug-in: it prints what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL (string title, string url)
	{
		Debug.Log ("share: " + title + " " + url);
	}
}
