// Stand-in for the iOS Native plugin: IOSMessage, IOSNativePopUpManager (popups on the NativeScreen) and StoreKit billing,
// which answers unpaid unless a test calls AnswerPaid(true); the store lists the Products a test adds.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IOSMessage {
	public static void Create(string title, string message) { NativeScreen.Popup(title, message); }
}

public static class IOSNativePopUpManager {
	public static void showMessage(string title, string message) { NativeScreen.Popup(title, message); }
}

public class ISN_Singleton<T> where T : class, new() {
	static T inst;
	public static T Instance { get { return inst ?? (inst = new T()); } }
	public static T instance { get { return Instance; } }
	internal static void Reset() { inst = null; }
}

public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }

public class ISN_Error {
	public int Code;
	public string Description;
}

public class ISN_Result {
	public bool IsSucceeded;
	public ISN_Error Error;
}

public class IOSStoreKitResult : ISN_Result {
	public InAppPurchaseState State;
	public string ProductIdentifier;
}

public class IOSStoreKitRestoreResult : ISN_Result { }

public class IOSStoreKitVerificationResponse {
	public int status;
}

public class IOSProductTemplate {
	public string Id, DisplayName, CurrencyCode;
	public float Price;
}

public class IOSInAppPurchaseManager {
	public static event Action<IOSStoreKitVerificationResponse> OnVerificationComplete;
	public static event Action<ISN_Result> OnStoreKitInitComplete;
	public static event Action<IOSStoreKitResult> OnTransactionComplete;
	public static event Action<IOSStoreKitRestoreResult> OnRestoreComplete;
	public List<IOSProductTemplate> Products = new List<IOSProductTemplate>();
	bool paid;

	public void AddProductId(string id) { Host.Print("iOS billing: product id " + id); }

	/// <summary>
	/// Init succeeds inside LoadStore without reaching the App Store, and Products stays as filled
	/// in, where the plugin fetches them; BuyProduct also answers at once.
	/// </summary>
	public void LoadStore() {
		Host.Print("iOS billing: store loaded, " + Products.Count + " products");
		if (OnStoreKitInitComplete != null) OnStoreKitInitComplete(new ISN_Result { IsSucceeded = true });
	}

	public void BuyProduct(string id) {
		Host.Print("iOS billing: buy " + id + (paid ? ": paid" : ": unpaid"));
		IOSStoreKitResult r = new IOSStoreKitResult { ProductIdentifier = id, IsSucceeded = paid, State = paid ? InAppPurchaseState.Purchased : InAppPurchaseState.Failed };
		if (!paid) r.Error = new ISN_Error { Code = 2, Description = "The payment was not made" };
		if (OnTransactionComplete != null) OnTransactionComplete(r);
	}

	public void AnswerPaid(bool paid) { this.paid = paid; }

	internal static void Reset() {
		OnVerificationComplete = null;
		OnStoreKitInitComplete = null;
		OnTransactionComplete = null;
		OnRestoreComplete = null;
		ISN_Singleton<IOSInAppPurchaseManager>.Reset();
	}
}
