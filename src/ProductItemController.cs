/*
 * Drives one shop card. SetProductInfo stores the SKU and product type, sets the card height and
 * its text labels, and chooses a badge and a coin or shell icon. Buy shows the loading indicator
 * and passes the stored SKU to each payment manager whose static iap is non-null.
 */
using UnityEngine;

public class ProductItemController : MonoBehaviour {

	public UILabel descInfoLabel;
	public UILabel discountInfoLabel;
	public UILabel priceInfoLabel;

	public UISprite spriteInfoSprite;

	public UIWidget parentWidget;

	public GameObject shellUnit;
	public GameObject coinUnit;

	public UISprite productLabel;

	public string productSKU;

	private ProductItem.ProductType productType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetProductInfo(int height, string sku, string descInfo, string discountInfo, string priceInfo, ProductItem.ProductType _productType) {
		
		productSKU = sku;
		
		parentWidget.height = height;
		
		descInfoLabel.text = descInfo;
		discountInfoLabel.text = discountInfo;
		priceInfoLabel.text = priceInfo;

		productType = _productType;

		// The badge appears only when the SKU equals one of these four strings exactly; for every
		// other SKU it is hidden.
		if(productSKU == "10usd.coin" || productSKU == "10usd.shield") {
			productLabel.gameObject.SetActive(true);
			productLabel.spriteName = "popular";
		} else if(productSKU == "80usd.coin" || productSKU == "80usd.shield") {
			productLabel.gameObject.SetActive(true);
			productLabel.spriteName = "bestdeal";
		} else {
			productLabel.gameObject.SetActive(false);
		}

		switch(productType) {
		case ProductItem.ProductType.COIN:
			spriteInfoSprite.spriteName = "tien";
			shellUnit.SetActive(false);
			coinUnit.SetActive(true);
			break;
		case ProductItem.ProductType.SHELL:
			spriteInfoSprite.spriteName = "so";
			shellUnit.SetActive(true);
			coinUnit.SetActive(false);
			break;
		}
	}
	
	public void Buy() {
		Debug.Log("Buy");
		GameController.gameCTL.ShowIndicator(true);
		// Both managers are tried independently, so the SKU goes to both if both statics are set.
		if(AndroidPaymentManager.iap != null) {
			AndroidPaymentManager.iap.purchase(productSKU);
		}
		if(IOSPaymentManager.iap != null) {
			IOSPaymentManager.iap.buyItem(productSKU);
		}
	}
}
