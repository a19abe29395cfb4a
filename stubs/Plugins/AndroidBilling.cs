// Stand-in for the Android Native plugin: AndroidMessage (a popup on the NativeScreen) and in-app billing,
// which answers unpaid unless a test calls AnswerPaid(true).
using System;
using UnityEngine;

public static class AndroidMessage {
	public static void Create(string title, string message) { NativeScreen.Popup(title, message); }
}

public class BillingResult {
	public bool IsSuccess;
	public int Response;
	public string Message;
	public GooglePurchaseTemplate Purchase;
}

public class GooglePurchaseTemplate {
	public string SKU;
}

public class AndroidInAppPurchaseManager {
	static AndroidInAppPurchaseManager client;
	public static AndroidInAppPurchaseManager Client { get { return client ?? (client = new AndroidInAppPurchaseManager()); } }
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionProductPurchased;
	bool paid;

	public void AddProduct(string sku) { Host.Print("Android billing: product " + sku); }

	/// <summary>
	/// Setup is reported as successful inside Connect, before it returns and whatever the key; the
	/// plugin reports it later, once Google Play billing answers.
	/// </summary>
	public void Connect(string base64Key) {
		Host.Print("Android billing: connected");
		if (ActionBillingSetupFinished != null) ActionBillingSetupFinished(new BillingResult { IsSuccess = true, Message = "Setup successful." });
	}

	public void Purchase(string sku) {
		Host.Print("Android billing: purchase " + sku + (paid ? ": paid" : ": unpaid"));
		BillingResult r = new BillingResult { IsSuccess = paid, Response = paid ? 0 : 1, Message = paid ? "OK" : "The payment was not made", Purchase = new GooglePurchaseTemplate { SKU = sku } };
		if (ActionProductPurchased != null) ActionProductPurchased(r);
	}

	public void AnswerPaid(bool paid) { this.paid = paid; }

	internal static void Reset() {
		client = null;
		ActionBillingSetupFinished = null;
		ActionProductPurchased = null;
	}
}
