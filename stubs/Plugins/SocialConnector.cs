// Stand-in for the SocialConnector plug-in (the device's share sheet, not rebuilt): what would be shared
// is logged and kept to be read back, as text, url and image path.
using System.Collections.Generic;
using UnityEngine;

public class SocialConnector {

	public static readonly List<string[]> shared = new List<string[]>();

	public static void Share(string text)
	{
		Share(text, null, null);
	}

	public static void Share(string text, string url, string textureUrl)
	{
		Debug.Log("Share: " + text + (url == null ? "" : " " + url) + (textureUrl == null ? "" : " [" + textureUrl + "]"));
		shared.Add(new string[] { text, url, textureUrl });
	}
}
