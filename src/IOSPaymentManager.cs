/*
 * Builds the iOS in-app shop and credits purchases. On its first call, init fills productList with
 * a fixed default catalogue, registers each SKU with IOSInAppPurchaseManager, creates one
 * ProductItemController card per product under gridParent and binds the store events. Every call
 * to init then loads the store. OnStoreKitInitComplete rebuilds both the cards and productList
 * from the store's products and computes each discount against the cheapest pack's per-unit price.
 * OnTransactionComplete looks up the bought SKU in productList, adds its value to coins or shells
 * and saves. ShowIndicator(true) is set by init and by ProductItemController.Buy, and is cleared
 * by the two store callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class IOSPaymentManager : MonoBehaviour {


	/// <summary>
	/// Each constant is used both as a default catalogue SKU and as a case label in UnlockProducts.
	/// </summary>
	public const string USD1_COIN = "com.prirazo.seafishshooter.1usd.coin";
	public const string USD1_SHELL = "com.prirazo.seafishshooter.1usd.shell";
	
	public const string USD4_COIN = "com.prirazo.seafishshooter.4usd.coin";
	public const string USD4_SHELL = "com.prirazo.seafishshooter.4usd.shell";

	public const string USD10_COIN = "com.prirazo.seafishshooter.10usd.coin";
	public const string USD10_SHELL = "com.prirazo.seafishshooter.10usd.shell";


	public const string USD20_COIN = "com.prirazo.seafishshooter.20usd.coin";
	public const string USD20_SHELL = "com.prirazo.seafishshooter.20usd.shell";

	public const string USD40_COIN = "com.prirazo.seafishshooter.40usd.coin";
	public const string USD40_SHELL = "com.prirazo.seafishshooter.40usd.shell";

	public const string USD80_COIN = "com.prirazo.seafishshooter.80usd.coin";
	public const string USD80_SHELL = "com.prirazo.seafishshooter.80usd.shell";

	/// <summary>
	/// Its widget height, scaled to 90%, sets each card's height in init.
	/// </summary>
	public GameObject bigParentGO;

	/// <summary>
	/// ProductItemController.Buy forwards a purchase here only when this static is non-null.
	/// </summary>
	public static IOSPaymentManager iap = null;

	/// <summary>
	/// Maps a bought SKU to its value and type in OnTransactionComplete. OnStoreKitInitComplete
	/// replaces it with store-derived entries.
	/// </summary>
	private ProductModel productList = new ProductModel();

	/// <summary>
	/// Guards the catalogue build and event binding so they run once. Binding a C# event twice
	/// would invoke each handler twice.
	/// </summary>
	private bool IsInitialized;

	public GameObject productItemPrefab;

	public GameObject gridParent;

	public void init() {
		if (!IsInitialized) {
			GameController.gameCTL.ShowIndicator(true);
			
			productList = new ProductModel();
			// Arguments are value, price, discount percent, SKU, currency and type. Example: this
			// card shows "3000", "+0%" and "0.99 USD".
			productList.AddProduct(new ProductItem(3000f, 0.99f, 0f, USD1_COIN, "USD", ProductItem.ProductType.COIN));
			productList.AddProduct(new ProductItem(150f, 0.99f, 0f, USD1_SHELL, "USD", ProductItem.ProductType.SHELL));
			
			productList.AddProduct(new ProductItem(12000f, 3.99f, 0f, USD4_COIN, "USD", ProductItem.ProductType.COIN));
			productList.AddProduct(new ProductItem(600f, 3.99f, 0f, USD4_SHELL, "USD", ProductItem.ProductType.SHELL));
			
			productList.AddProduct(new ProductItem(36000f, 9.99f, 20f, USD10_COIN, "USD", ProductItem.ProductType.COIN));
			productList.AddProduct(new ProductItem(1800f, 9.99f, 20f, USD10_SHELL, "USD", ProductItem.ProductType.SHELL));
			
			productList.AddProduct(new ProductItem(78000f, 19.99f, 30f, USD20_COIN, "USD", ProductItem.ProductType.COIN));
			productList.AddProduct(new ProductItem(3900f, 19.99f, 30f, USD20_SHELL, "USD", ProductItem.ProductType.SHELL));
			
			productList.AddProduct(new ProductItem(168000f, 39.99f, 40f, USD40_COIN, "USD", ProductItem.ProductType.COIN));
			productList.AddProduct(new ProductItem(8400f, 39.99f, 40f, USD40_SHELL, "USD", ProductItem.ProductType.SHELL));
			
			productList.AddProduct(new ProductItem(360000f, 79.99f, 50f, USD80_COIN, "USD", ProductItem.ProductType.COIN));
			productList.AddProduct(new ProductItem(18000f, 79.99f, 50f, USD80_SHELL, "USD", ProductItem.ProductType.SHELL));
			
			// Destroy
			for (int i = 0; i < gridParent.transform.childCount; i++) {
				// Destroy takes effect at the end of the frame, so childCount does not shrink
				// during the loop and every child is visited.
				Destroy(gridParent.transform.GetChild(i).gameObject);
			}
			
			// Get total height
			int totalHeight = (int) (bigParentGO.GetComponent<UIWidget>().height * 0.9f);
			
			GameObject itemChild = null;
			List<ProductItem> listProduct = productList.GetProductList();
			foreach (ProductItem productItem in listProduct) {
				
				ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(productItem.productSKU);
				itemChild = NGUITools.AddChild (gridParent, productItemPrefab);
				itemChild.GetComponent<ProductItemController> ().SetProductInfo (totalHeight, productItem.productSKU, productItem.productValue + string.Empty, "+" + productItem.productDiscount + "%", productItem.productPrice + " " + productItem.productPriceUnit, productItem.productType);
			}
			
			if(itemChild != null){
				
				// Cell width is the last card's width plus 10 spacing. This block is skipped when
				// no card was created.
				gridParent.GetComponent<UIGrid>().cellWidth = itemChild.GetComponent<UIWidget>().width + 10;
				gridParent.GetComponent<UIGrid>().Reposition();
				
				
				// Wait 1 frame to update Scroll
				StartCoroutine("resetScrollView");
			}
			
			//Bind callbacks here.
			
			//Verification complete.
			IOSInAppPurchaseManager.OnVerificationComplete += HandleOnVerificationComplete;
			
			//on store kit initalization complete
			IOSInAppPurchaseManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
			
			//on Transaction Complte
			IOSInAppPurchaseManager.OnTransactionComplete += OnTransactionComplete;
			
			
			//Restore complete
			IOSInAppPurchaseManager.OnRestoreComplete += OnRestoreComplete;
			
			// Set only after all four handlers are bound, so later init calls skip both the
			// catalogue build and the binding.
			IsInitialized = true;

		}

		// Load Store
		ISN_Singleton<IOSInAppPurchaseManager>.Instance.LoadStore();
	}

	/// <summary>
	/// The indicator shown by the caller stays up until OnTransactionComplete or
	/// OnStoreKitInitComplete hides it.
	/// </summary>
	public void buyItem(string productId) {
		ISN_Singleton<IOSInAppPurchaseManager>.Instance.BuyProduct(productId);
	}

	private void UnlockProducts(string productIdentifier)
	{
		switch (productIdentifier)
		{
		case USD1_COIN:

			break;
		case USD1_SHELL:

			break;
		case USD4_COIN:

			break;
		case USD4_SHELL:

			break;
		case USD10_COIN:

			break;
		case USD10_SHELL:

			break;
		case USD20_COIN:

			break;
		case USD20_SHELL:

			break;
		case USD40_COIN:

			break;
		case USD40_SHELL:

			break;
		case USD80_COIN:

			break;
		case USD80_SHELL:

			break;
		}
	}

	private void OnTransactionComplete(IOSStoreKitResult result) {
		
		switch(result.State) {
		case InAppPurchaseState.Purchased:

			if(productList != null) {
				// GetProductBySKU returns a copy, or null for an unknown SKU.
				ProductItem product = productList.GetProductBySKU(result.ProductIdentifier);

				if(product != null) {
					
					switch(product.productType) {
					case ProductItem.ProductType.COIN:
						// The float value is truncated by the int cast; 3000f adds 3000 coins.
						GameController.currentCoin += (int)product.productValue;
						
						// Play sound effect
						SoundController.soundCTL.Coin();
						
						IOSMessage.Create("Product Purchased", "Sucessfully! You bought " + (int)product.productValue + " coins. You have " + GameController.currentCoin + " coins now!");
						break;
					case ProductItem.ProductType.SHELL:
						GameController.currentShell += (int)product.productValue;
						
						// Play sound effect
						SoundController.soundCTL.Coin();
						
						IOSMessage.Create("Product Purchased", "Sucessfully! You bought " + (int)product.productValue + " shells. You have " + GameController.currentShell + " shells now!");
						break;
					}
					
					// Saving happens after either a coin or a shell credit.
					GameController.gameCTL.SaveCoinAndShellExpStrength();
				} else {
					IOSMessage.Create("Notification", "Oops! This product doesn't exist!");	
				}
			} else {
				IOSMessage.Create("Notification", "Oops. Unsuccessful!");	
			}
			
			break;
			
		case InAppPurchaseState.Restored:
			// Restored transactions are passed to UnlockProducts by SKU, not credited through
			// productList.
			UnlockProducts(result.ProductIdentifier);
			break;
			
		case InAppPurchaseState.Deferred:
			
			break;
			
		case InAppPurchaseState.Failed:
			break;
		}
		
		// This second popup appears for every state. Failed transactions show the error code and
		// description, and all other states show the SKU and state name.
		if (result.State == InAppPurchaseState.Failed) {
			IOSNativePopUpManager.showMessage("Transaction Failed", "Error code: " + result.Error.Code + "\nError description:" + result.Error.Description);
		} else {
			IOSNativePopUpManager.showMessage("Store Kit Response", "product " + result.ProductIdentifier + " state: " + result.State.ToString());	
		}
		
		
		// Hides the indicator whatever the transaction state.
		GameController.gameCTL.ShowIndicator(false);
	}
	
	private void OnRestoreComplete(IOSStoreKitRestoreResult res) {
		if(res.IsSucceeded) {
			IOSNativePopUpManager.showMessage("Success", "Restore Compleated");
		} else {
			IOSNativePopUpManager.showMessage("Error: " + res.Error.Code, res.Error.Description);
		}
	}
	
	private void HandleOnVerificationComplete(IOSStoreKitVerificationResponse response) {
		
		IOSNativePopUpManager.showMessage("Verification", "Transaction verification status: " + response.status.ToString());
	}
	
	
	private void OnStoreKitInitComplete(ISN_Result result) {
		// Hidden before branching, so the indicator is cleared on both success and failure.
		GameController.gameCTL.ShowIndicator(false);
		if(result.IsSucceeded) {
			int availableProductsCount = ISN_Singleton<IOSInAppPurchaseManager>.instance.Products.Count;
			
			if(availableProductsCount == 0) {
				IOSNativePopUpManager.showMessage("Sorry", "These products are not available!");
			} else {
				
				// Destroy 
				for (int i = 0; i < gridParent.transform.childCount; i++) {
					Destroy(gridParent.transform.GetChild(i).gameObject);
				}
				
				GameObject itemChild = null;
				productList = new ProductModel();
				
				// Sorting by ascending price means the first coin or shell product found below is
				// the cheapest of its kind, and ties keep the earlier one.
				List<IOSProductTemplate> storeProductList = ISN_Singleton<IOSInAppPurchaseManager>.instance.Products.OrderBy(x=> x.Price).ToList();
				
				// Find best deal
				
				float bestDealCoinPrice = 0;
				float bestDealShellPrice = 0;
				
				// MaxValue lets the first matching product always become the minimum.
				float minCoinPrice = float.MaxValue;
				float minShellPrice = float.MaxValue;
				
				for(int i = 0; i < storeProductList.Count; i++) {
					
					if(storeProductList[i].DisplayName.Contains("coins")) {
						if(minCoinPrice > storeProductList[i].Price) {
							minCoinPrice = storeProductList[i].Price;
							
							// The leading word of the display name, with commas removed, is the
							// unit count. Example: "3,000 coins" at 0.99 gives 3000, so
							// bestDealCoinPrice is 0.99 / 3000 = 0.00033.
							string tmpValueStr = storeProductList[i].DisplayName.Replace(",", string.Empty).Split(' ')[0];
							if(tmpValueStr != null && tmpValueStr.Length > 0) {
								bestDealCoinPrice = minCoinPrice / float.Parse(tmpValueStr);
							}
						}
					} else if(storeProductList[i].DisplayName.Contains("shells")) {
						
						if(minShellPrice > storeProductList[i].Price) {
							minShellPrice = storeProductList[i].Price;
							
							string tmpValueStr = storeProductList[i].DisplayName.Replace(",", string.Empty).Split(' ')[0];
							if(tmpValueStr != null && tmpValueStr.Length > 0) {
								bestDealShellPrice = minShellPrice / float.Parse(tmpValueStr);
							}
						}
						
					}
				}
				
				
				foreach(IOSProductTemplate product in storeProductList)
				{
					itemChild = NGUITools.AddChild (gridParent, productItemPrefab);

					// Card height here is 90% of the parent UIPanel's height, not bigParentGO's as
					// in init.
					int height = (int) (gridParent.transform.parent.GetComponent<UIPanel>().height * 0.9f);

					// Price and currency code are joined with no space between them.
					string productPriceInfo = product.Price.ToString() + product.CurrencyCode;
					// The displayed count keeps its commas; only realValue below strips them for
					// parsing.
					string productDescInfo = product.DisplayName.Split(' ')[0];
					string productDiscountInfo = string.Empty;
					
					float tmpBestDealValue = 0;
					float realValue = float.Parse(product.DisplayName.Replace(",", string.Empty).Split(' ')[0]);
					
					// A product whose name contains neither "shells" nor "coins" keeps this SHELL
					// default.
					ProductItem.ProductType productType = ProductItem.ProductType.SHELL;
					
					if(product.DisplayName.Contains("shells")) {
						// The number of units this price would buy at the cheapest pack's per-unit
						// rate.
						tmpBestDealValue = product.Price / bestDealShellPrice;
						productType = ProductItem.ProductType.SHELL;
					} else if(product.DisplayName.Contains("coins")) {
						tmpBestDealValue = product.Price / bestDealCoinPrice;
						productType = ProductItem.ProductType.COIN;
					}
					
					// Example: with 3000 coins for 0.99 as the cheapest pack, 36000 coins for 9.99
					// gives 9.99 / (0.99 / 3000) ≈ 30273, and (36000 - 30273) / 30273 ≈ 0.189.
					float percentDiscount = (realValue - tmpBestDealValue) / tmpBestDealValue;
					
					// The int cast truncates toward zero, so 0.189 gives 18 and "+18%", and -0.057
					// gives -5 and "-5%". The cheapest pack itself shows "+0%".
					int percentInt = (int) (percentDiscount * 100.0f);
					
					if(percentInt >= 0) {
						productDiscountInfo = "+" + Mathf.Abs(percentInt) + "%";
					} else {
						productDiscountInfo = "-" + Mathf.Abs(percentInt) + "%";
					}
					
					itemChild.GetComponent<ProductItemController> ().SetProductInfo (height, product.Id, productDescInfo, productDiscountInfo, productPriceInfo, productType);
					
					// The discount stored here is the fraction, not the percent shown on the card.
					ProductItem productItem = new ProductItem(realValue, product.Price, percentDiscount, product.Id, product.CurrencyCode, productType);
					productList.AddProduct(productItem);
				}
				
				
				if(itemChild != null){
					
					gridParent.GetComponent<UIGrid>().cellWidth = itemChild.GetComponent<UIWidget>().width + 10;
					gridParent.GetComponent<UIGrid>().Reposition();
					
					
					// Wait 1 frame to update Scroll
					StartCoroutine("resetScrollView");
				}
				
				
				
				
			}
		} else {
			
			IOSNativePopUpManager.showMessage("StoreKit Init Failed", "Error code: " + result.Error.Code + "\nError description:" + result.Error.Description);
		}
	}
	
	/// <summary>
	/// Started by name after Reposition. It waits one frame so the repositioned cards are in place
	/// before the scroll view resets.
	/// </summary>
	IEnumerator resetScrollView () {
		yield return 0;
		
		gridParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		
		gridParent.transform.parent.GetComponent<UIScrollView>().movement = UIScrollView.Movement.Horizontal;
	}
	

	public void InitIOS() {
		
	}
}
