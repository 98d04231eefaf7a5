// Stand-in for the AdColony plug-in's ADCAdManager (rewarded video; an ad service, not rebuilt): a video
// counts as ready and a shown video as watched unless a test says otherwise, and a shown video ends at
// once, calling each subscribed result method with whether it was watched.
using System;
using System.Collections.Generic;

public class ADCAdManager {

	/// <summary>Whether a video is ready; only a test sets it otherwise.</summary>
	public static bool videoReady = true;

	/// <summary>Whether a shown video is watched to its end; only a test sets it otherwise.</summary>
	public static bool videoWatched = true;

	static readonly List<Action<bool, string, int>> resultMethods = new List<Action<bool, string, int>>();

	public static bool IsVideoAvailableByZoneKey(string zoneKey)
	{
		return videoReady;
	}

	public static void AddOnV4VCResultMethod(Action<bool, string, int> method)
	{
		resultMethods.Add(method);
	}

	public static void RemoveOnV4VCResultMethod(Action<bool, string, int> method)
	{
		resultMethods.Remove(method);
	}

	public static void ShowVideoAdByZoneKey(string zoneKey, bool showPrePopup, bool showPostPopup)
	{
		foreach (Action<bool, string, int> method in resultMethods.ToArray())
		{
			method(videoWatched, zoneKey, 1);
		}
	}
}
