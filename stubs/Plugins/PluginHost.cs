// Host side of the plugin stand-ins (no plugin of the game): Reset of their static state, and the NativeScreen of open dialogs and popups.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class PluginHost {
	internal static void Reset() {
		NativeScreen.dialogs.Clear();
		NativeToolkit.Scheduled.Clear();
		GoogleMobileAd.IsInterstitialReady = false;
		Facebook.Unity.FB.IsLoggedIn = false;
		I2.Loc.LocalizationManager.current = null;
		OneSignal.Handler = null;
		IOSInAppPurchaseManager.Reset();
		AndroidInAppPurchaseManager.Reset();
	}
}

public static class NativeScreen {
	internal class Dialog {
		public string title, message;
		public string[] buttons;
		public Action<int> pressed;

		public override string ToString() {
			string s = title + ": " + message;
			for (int i = 0; i < buttons.Length; i++) s += " [" + i + "] " + buttons[i];
			return s;
		}
	}

	internal static readonly List<Dialog> dialogs = new List<Dialog>();

	internal static void Show(string title, string message, Action<int> pressed, params string[] buttons) {
		Dialog d = new Dialog { title = title, message = message, pressed = pressed, buttons = buttons };
		dialogs.Add(d);
		Host.Print("Native dialog: " + d);
	}

	internal static void Popup(string title, string message) { Show(title, message, null, "OK"); }

	public static List<string> Lines() { return dialogs.ConvertAll(d => d.ToString()); }

	public static bool Answer(int n) {
		if (dialogs.Count == 0) return false;
		Dialog d = dialogs[dialogs.Count - 1];
		if (n < 0 || n >= d.buttons.Length) return false;
		dialogs.Remove(d);
		Host.Print("Native dialog: pressed [" + n + "] " + d.buttons[n]);
		if (d.pressed != null) d.pressed(n);
		return true;
	}
}
