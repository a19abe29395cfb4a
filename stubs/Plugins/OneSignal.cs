// Stand-in for the OneSignal push plugin: Init keeps the notification handler.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal {
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static NotificationReceived Handler;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler) {
		Handler = handler;
		Host.Print("OneSignal: init " + appId);
	}
}
