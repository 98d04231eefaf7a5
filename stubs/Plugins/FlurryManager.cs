// Stand-in for the Flurry analytics plug-in (not Flurry): an event is logged and kept to be read back.
using System.Collections.Generic;
using UnityEngine;

public class FlurryManager {

	public static readonly List<string> loggedEvents = new List<string>();

	public static void logEvent(string eventName)
	{
		Debug.Log("Flurry event: " + eventName);
		loggedEvents.Add(eventName);
	}
}
