/*
 * Sells six price tiers through the Android billing client, each tier as a coin pack and a shell
 * pack, using SKU constants held on IOSPaymentManager. The first init call builds the twelve-item
 * ProductModel, replaces the grid's children with one prefab cell per product, registers every SKU
 * and subscribes the two billing callbacks. Every call, first or not, then connects billing.
 * purchase starts a buy by SKU, and OnProductPurchased looks that SKU up, adds its value to
 * GameController's static coin or shell total, saves and shows a message. The busy indicator
 * turned on by the first init is turned off in both callbacks.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Cửa hàng IAP trên Android (Google Play billing); cùng sản phẩm với IOSPaymentManager.
/// </summary>
public class AndroidPaymentManager : MonoBehaviour {

	// Khoá public của ứng dụng trên Google Play Console
	private const string BASE64_PUBLIC_KEY = "YOUR_GOOGLE_PLAY_BASE64_PUBLIC_KEY";

	public GameObject bigParentGO;

	public static AndroidPaymentManager iap = null;

	private ProductModel productList = new ProductModel();

	private bool IsInitialized;

	public GameObject productItemPrefab;

	public GameObject gridParent;

	public void init() {
		if (!IsInitialized) {
			GameController.gameCTL.ShowIndicator(true);

			productList = new ProductModel();
			// Each tier's shell pack is its coin count divided by 20, e.g. 3000 coins and 150
			// shells for 0.99, or 36000 and 1800 at 20% discount for 9.99.
			AddProducts(3000f, 150f, 0.99f, 0f, IOSPaymentManager.USD1_COIN, IOSPaymentManager.USD1_SHELL);
			AddProducts(12000f, 600f, 3.99f, 0f, IOSPaymentManager.USD4_COIN, IOSPaymentManager.USD4_SHELL);
			AddProducts(36000f, 1800f, 9.99f, 20f, IOSPaymentManager.USD10_COIN, IOSPaymentManager.USD10_SHELL);
			AddProducts(78000f, 3900f, 19.99f, 30f, IOSPaymentManager.USD20_COIN, IOSPaymentManager.USD20_SHELL);
			AddProducts(168000f, 8400f, 39.99f, 40f, IOSPaymentManager.USD40_COIN, IOSPaymentManager.USD40_SHELL);
			AddProducts(360000f, 18000f, 79.99f, 50f, IOSPaymentManager.USD80_COIN, IOSPaymentManager.USD80_SHELL);

			// Destroy
			for (int i = 0; i < gridParent.transform.childCount; i++) {
				Destroy(gridParent.transform.GetChild(i).gameObject);
			}

			// Get total height
			int totalHeight = (int) (bigParentGO.GetComponent<UIWidget>().height * 0.9f);

			GameObject itemChild = null;
			foreach (ProductItem productItem in productList.GetProductList()) {

				AndroidInAppPurchaseManager.Client.AddProduct(productItem.productSKU);
				itemChild = NGUITools.AddChild(gridParent, productItemPrefab);
				// For the 9.99 coin pack the cell gets "36000", "+20%" and "9.99 USD" plus its SKU
				// and type.
				itemChild.GetComponent<ProductItemController>().SetProductInfo(totalHeight, productItem.productSKU, productItem.productValue + string.Empty, "+" + productItem.productDiscount + "%", productItem.productPrice + " " + productItem.productPriceUnit, productItem.productType);
			}

			// An empty product list leaves itemChild null, and the grid and scroll view are then
			// not touched.
			if(itemChild != null){

				// A 200-wide product cell gives a 210 cell width, equal to the value the scene
				// sets up front.
				gridParent.GetComponent<UIGrid>().cellWidth = itemChild.GetComponent<UIWidget>().width + 10;
				gridParent.GetComponent<UIGrid>().Reposition();

				// Wait 1 frame to update Scroll
				StartCoroutine("resetScrollView");
			}

			//Bind callbacks here.
			AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
			AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;

			IsInitialized = true;
		}

		// Connect billing
		AndroidInAppPurchaseManager.Client.Connect(BASE64_PUBLIC_KEY);
	}

	/// <summary>
	/// Mỗi mức giá có một gói coin và một gói vỏ sò.
	/// </summary>
	private void AddProducts(float coinValue, float shellValue, float price, float discount, string coinSKU, string shellSKU) {
		productList.AddProduct(new ProductItem(coinValue, price, discount, coinSKU, "USD", ProductItem.ProductType.COIN));
		productList.AddProduct(new ProductItem(shellValue, price, discount, shellSKU, "USD", ProductItem.ProductType.SHELL));
	}

	public void purchase(string sku) {
		AndroidInAppPurchaseManager.Client.Purchase(sku);
	}

	private void OnBillingConnected(BillingResult result) {
		GameController.gameCTL.ShowIndicator(false);
		if (!result.IsSuccess) {
			GameController.gameCTL.CreateMessage("Billing Setup Failed", "Error code: " + result.Response + "\nError description:" + result.Message);
		}
	}

	private void OnProductPurchased(BillingResult result) {
		if (result.IsSuccess) {
			ProductItem product = productList.GetProductBySKU(result.Purchase.SKU);

			if (product != null) {
				string unit = "coins";
				int total;
				if (product.productType == ProductItem.ProductType.COIN) {
					// productValue is a float, so the cast drops any fraction before it is added.
					GameController.currentCoin += (int)product.productValue;
					total = GameController.currentCoin;
				} else {
					GameController.currentShell += (int)product.productValue;
					total = GameController.currentShell;
					unit = "shells";
				}

				GameController.gameCTL.SaveCoinAndShellExpStrength();

				// Play sound effect
				SoundController.soundCTL.Coin();

				GameController.gameCTL.CreateMessage("Product Purchased", "Successfully! You bought " + (int)product.productValue + " " + unit + ". You have " + total + " " + unit + " now!");
			} else {
				GameController.gameCTL.CreateMessage("Notification", "Oops! This product doesn't exist!");
			}
		} else {
			GameController.gameCTL.CreateMessage("Transaction Failed", "Error code: " + result.Response + "\nError description:" + result.Message);
		}

		// Runs after every outcome, success, unknown SKU or failure.
		GameController.gameCTL.ShowIndicator(false);
	}

	IEnumerator resetScrollView () {
		// Yielding once lets the grid's Reposition take effect before the scroll view resets to
		// it.
		yield return 0;

		gridParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();

		gridParent.transform.parent.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Horizontal;
	}
}
