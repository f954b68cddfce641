// Stand-in for the Google Analytics plug-in's GoogleAnalyticsV4 (the plug-in can't be had here): records the calls and
// prints each event, sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public bool SessionStarted { get; private set; }

	public readonly List<string> LoggedEvents = new List<string>();

	public void StartSession()
	{
		SessionStarted = true;
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		LoggedEvents.Add(eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
		Debug.Log("[analytics] " + LoggedEvents[LoggedEvents.Count - 1]);
	}
}
