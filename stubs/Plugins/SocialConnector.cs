// Stand-in for the SocialConnector share plug-in: prints what would be shared.
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url = null, string textureUrl = null)
	{
		Debug.Log("[Share] " + text + " " + url + (textureUrl == null ? "" : " image: " + textureUrl));
	}
}
