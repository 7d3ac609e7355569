// Stand-in for the Google Analytics plugin: events are printed and the last one kept, nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public static GoogleAnalyticsV3 instance;
	public string lastEvent;

	void Start () {
		instance = this;
	}

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value) {
		lastEvent = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value;
		System.Console.WriteLine ("[analytics] " + lastEvent);
	}
}
