/*
 * Holds the shop catalogue as a list of ProductItem. AddProduct stores a copy, and GetProductBySKU
 * returns a copy of the first matching entry or null, so stored entries cannot be changed through
 * either call. GetProductList, however, returns the live list itself.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ProductModel  {
	public List<ProductItem> productList;

	public ProductModel() {
		productList = new List<ProductItem>();
	}

	public ProductItem GetProductBySKU(string sku) {
		foreach(ProductItem i in productList) {
			if(i.productSKU == sku) {
				return new ProductItem(i);
			}
		}

		return null;
	}

	/// <summary>
	/// Recreates the list when it is null, so adding after DestroyModel works.
	/// </summary>
	public void AddProduct(ProductItem product) {
		if(productList == null) {
			productList = new List<ProductItem>();
		}
		productList.Add(new ProductItem(product));
	}

	public List<ProductItem> GetProductList() {
		return productList;
	}
	
	/// <summary>
	/// After this, GetProductBySKU throws on the null list until AddProduct recreates it.
	/// </summary>
	public void DestroyModel() {
		productList = null;
	}
}


[System.Serializable]
public class ProductItem {
	public enum ProductType { COIN, SHELL };

	public float productValue;
	public float productPrice;
	public float productDiscount;
	public string productSKU;
	public string productPriceUnit;
	public ProductType productType;
	
	/// <summary>
	/// The -1 values and empty strings mark fields that have not been set.
	/// </summary>
	public ProductItem() {
		productValue = -1f;
		productPrice = -1f;
		productDiscount = -1f;
		productSKU = string.Empty;
		productPriceUnit = string.Empty;
		productType = ProductType.COIN;
	}
	
	public ProductItem(float value, float price, float discount, string sku, string priceUnit, ProductType type) {
		productValue = value;
		productPrice = price;
		productDiscount = discount;
		productSKU = sku;
		productPriceUnit = priceUnit;
		productType = type;
	}
	
	public ProductItem(ProductItem product) {
		productValue = product.productValue;
		productPrice = product.productPrice;
		productDiscount = product.productDiscount;
		productSKU = product.productSKU;
		productPriceUnit = product.productPriceUnit;
		productType = product.productType;
	}
}
