// Stand-in for the Native Toolkit plugin: rate and alert dialogs on the NativeScreen, local notifications in a list.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NativeToolkit {
	public static List<string> Scheduled = new List<string>();

	public static void RateApp(string title, string message, string positiveBtnText, string neutralBtnText, string negativeBtnText, string appleId, Action<string> callback) {
		NativeScreen.Show(title, message, n => { if (callback != null) callback(n.ToString()); }, positiveBtnText, neutralBtnText, negativeBtnText);
	}

	public static void ShowAlert(string title, string message, Action<bool> callback, string btnText) {
		NativeScreen.Show(title, message, n => { if (callback != null) callback(true); }, btnText);
	}

	public static void ScheduleLocalNotification(string title, string message, int id, int delayInMinutes, string sound, bool vibrate, string smallIcon, string largeIcon) {
		string s = title + ": " + message + " (in " + delayInMinutes + " min)";
		Scheduled.Add(s);
		Host.Print("NativeToolkit: notification scheduled: " + s);
	}

	public static void ClearAllLocalNotifications() {
		Scheduled.Clear();
		Host.Print("NativeToolkit: notifications cleared");
	}
}
