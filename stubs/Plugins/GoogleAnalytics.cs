// Stand-in for the Google Analytics plugin: StartTracking and Client.SendEventHit are printed.
using UnityEngine;

public class GoogleAnalytics {
	public static readonly GoogleAnalytics Client = new GoogleAnalytics();

	public static void StartTracking() { Host.Print("GoogleAnalytics: tracking started"); }

	public void SendEventHit(string category, string action, string label = null, int value = -1, bool nonInteraction = false) {
		Host.Print("GoogleAnalytics: event " + category + "/" + action + "/" + label);
	}
}
