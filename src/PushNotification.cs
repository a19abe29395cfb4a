/*
 * Starts the OneSignal push service when the object starts. It passes two identifier strings and
 * registers a handler for incoming notifications, which does nothing with them.
 */
using UnityEngine;
using System.Collections.Generic;

public class PushNotification : MonoBehaviour 
{
	// Use this for initialization
	void Start() 
	{
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}
	
    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
    }
}
