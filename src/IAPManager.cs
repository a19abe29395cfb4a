using UnityEngine;

/// <summary>
/// Nằm trên dialog IAP cùng IOSPaymentManager và AndroidPaymentManager; chọn cái của nền tảng hiện tại.
/// </summary>
public class IAPManager : MonoBehaviour {

	public void InitIAP() {
		if (Application.platform == RuntimePlatform.Android) {
			AndroidPaymentManager.iap = GetComponent<AndroidPaymentManager>();
			AndroidPaymentManager.iap.init();
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			IOSPaymentManager.iap = GetComponent<IOSPaymentManager>();
			IOSPaymentManager.iap.init();
		}
	}
}
