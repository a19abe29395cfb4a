/*
 * Runs the shop dialog: it switches the shop and weapon tabs, shows item counts and the selected
 * item's info and price, and sells bombs, bread, lightning and coin revival for shells. ActiveTab
 * shows one tab's content and gives its button the active sprite while hiding and resetting all
 * the others. SetItemInfo records the selected index, which HandleBuyButton then uses to pick the
 * purchase. Every buy call that gets past the no-selection check saves and refreshes the counts
 * afterwards, whether it succeeded or not. TabItem and ItemInfo are the records, filled in the
 * inspector, that these arrays hold.
 */
using UnityEngine;

public class ShopDialogController : MonoBehaviour {
	public TabItem[] shopTab, weaponTab;
	public ItemInfo[] itemInfo;
    public GameObject[] gunList;
	public UILabel bombLabel, breadLabel, lightingLabel, revivalLabel, currentShellLabel;
	public UILabel infoLabel, priceLabel;
	public UILabel[] itemPriceLabel;
	public UISprite itemSprite;
    public int revivalCoinRate = 300;

	private int currentSelectItem = -1;

	// Use this for initialization
	void Start () {
		ActiveFloatTab();
		ActiveWeaponTab0();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/**
	 * Công cụ hỗ trợ
	 */
	public void ActiveFloatTab() {
		// The shop tabs use "button" as the active sprite and "buttonclick" as the inactive one;
		// the weapon tabs below use "trangclick" as active and "trang" as inactive.
		ActiveTab(0, shopTab, "button", "buttonclick");
	}
	public void ActiveItemTab() {
		ActiveTab(1, shopTab, "button", "buttonclick");

		SetBombAmount();
		SetBreadAmount();
		SetLightingAmount();
		SetBombInfo();

		SetCurrentShell();
	}
	public void ActiveWeaponTab0() {
		ActiveTab(0, weaponTab,
			"trangclick", "trang");
	}
	public void ActiveWeaponTab1() {
		ActiveTab(1, weaponTab,
			"trangclick", "trang");
	}
	public void ActiveWeaponTab2() {
		ActiveTab(2, weaponTab,
			"trangclick", "trang");
	}

	/// <summary>
	/// index must lie within listTab. The chosen tab is turned on first and skipped in the loop,
	/// e.g. index 1 of 3 hides tabs 0 and 2.
	/// </summary>
	public void ActiveTab(int index, 
						TabItem[] listTab, string activeButtonSprite, string inactiveButtonSprite) {
		listTab[index].tabContent.SetActive(true);
		listTab[index].tabItem.GetComponent<UISprite>().spriteName = activeButtonSprite;
		listTab[index].tabItem.GetComponent<UIButton>().normalSprite = activeButtonSprite;

		for (int i = 0; i < listTab.Length; i++)
		{
			if (i == index)
			{
				continue;
			}
			listTab[i].tabContent.SetActive (false);
			listTab [i].tabItem.GetComponent<UISprite> ().spriteName = inactiveButtonSprite;
			listTab [i].tabItem.GetComponent<UIButton> ().normalSprite = inactiveButtonSprite;
		}
	}

	public void SetCurrentShell() {
		currentShellLabel.text = GameController.currentShell + "";
	}

	/// <summary>
	/// Indices 0 to 3 match the cases in HandleBuyButton: bomb, bread, lightning, coin revival.
	/// </summary>
	public void SetBombInfo() {
		SetItemInfo(0);
	}
	public void SetBreadInfo() {
		SetItemInfo(1);
	}
	public void SetLightingInfo() {
		SetItemInfo(2);
	}
	public void SetCoinRevivalInfo() {
		SetItemInfo(3);
	}

	public void SetSpecialWeaponAmount() {
		SetBombAmount();
		SetBreadAmount();
		SetLightingAmount();
	}
	public void SetBombAmount() {
		bombLabel.text = GameController.bombAmount + "";
	}
	public void SetBreadAmount() {
		breadLabel.text = GameController.breadAmount + "";
	}
	public void SetLightingAmount() {
		lightingLabel.text = GameController.lightingAmount + "";
	}
		
	/// <summary>
	/// itemInfo and itemPriceLabel must both have an entry at index; only the chosen info panel
	/// stays active.
	/// </summary>
	public void SetItemInfo(int index) {
		for (int i = 0; i < itemInfo.Length; i++)
		{
			if (i == index)
			{
				itemInfo[i].info.SetActive(true);
			} else {
				itemInfo[i].info.SetActive(false);
			}
		}

		itemPriceLabel[index].text = itemInfo[index].price + "";
		itemSprite.spriteName = itemInfo[index].spriteName;

		// Stays -1 until the first selection; ActiveItemTab selects the bomb through SetBombInfo.
		currentSelectItem = index;
	}

	/// <summary>
	/// A purchase succeeds only with enough shells. Example: price 50 with 60 shells leaves 10 and
	/// adds one item; with 40 shells the fail sound plays, the shop is toggled closed and the shell
	/// notification is toggled open.
	/// </summary>
	public void HandleBuyButton() {
		switch (currentSelectItem)
		{
			case -1: // Không chọn mặt hàng nào : Huỷ bỏ thao tác
				return;
			case 0:
				
				if (GameController.currentShell >= itemInfo[currentSelectItem].price)
				{ // Bỏ bớt số vỏ sò
					GameController.currentShell -= itemInfo[currentSelectItem].price;
					GameController.bombAmount++; // Tăng một lên bom
				SoundController.soundCTL.Coin();
				} else { // Thông báo không đủ vỏ sò
					SoundController.soundCTL.Fail();
					GameController.gameCTL.ToggleShopDialog();
					GameController.gameCTL.ToggleShellNotificationDialog();
				}

				break;
			case 1:
				
				if (GameController.currentShell >= itemInfo[currentSelectItem].price)
				{ // Bỏ bớt số vỏ sò
					GameController.currentShell -= itemInfo[currentSelectItem].price;
					GameController.breadAmount++; // Tăng một lên bánh mì
				SoundController.soundCTL.Coin();
				} else { // Thông báo không đủ vỏ sò
					SoundController.soundCTL.Fail();
					GameController.gameCTL.ToggleShopDialog();
					GameController.gameCTL.ToggleShellNotificationDialog();
				}
				break;
			case 2:
				
				if (GameController.currentShell >= itemInfo[currentSelectItem].price)
				{ // Bỏ bớt số vỏ sò
					GameController.currentShell -= itemInfo[currentSelectItem].price;
					GameController.lightingAmount++; // Tăng một lên sét
				SoundController.soundCTL.Coin();
				} else { // Thông báo không đủ vỏ sò
					SoundController.soundCTL.Fail();
					GameController.gameCTL.ToggleShopDialog();
					GameController.gameCTL.ToggleShellNotificationDialog();
				}
				break;
			case 3:
				
				if (GameController.currentShell >= itemInfo[currentSelectItem].price)
				{ // Bỏ bớt số vỏ sò
					GameController.currentShell -= itemInfo[currentSelectItem].price;
                    // Revival buys revivalCoinRate coins (300 by default) instead of an item.
                    GameController.currentCoin += revivalCoinRate;
				SoundController.soundCTL.Coin();
				} else { // Thông báo không đủ vỏ sò
					SoundController.soundCTL.Fail();
					GameController.gameCTL.ToggleShopDialog();
					GameController.gameCTL.ToggleShellNotificationDialog();
				}
				break;
            default:
				break;
		}
        // Runs after every case except -1, including failed purchases, so labels and saved values
        // are refreshed either way.
        SetCurrentShell();
		GameController.gameCTL.SaveSpecialWeapon();
        GameController.gameCTL.SaveCoinAndShellExpStrength();
		GameController.gameCTL.UpdateSpecialWeaponValue();
		SetSpecialWeaponAmount();
	}
}
/// <summary>
/// A tab button and the content object shown together with it.
/// </summary>
[System.Serializable]
public class TabItem {
	public GameObject tabItem, tabContent;
}

/// <summary>
/// One shop item: the info panel shown when it is selected, its price in shells, and the sprite
/// name for the preview.
/// </summary>
[System.Serializable]
public class ItemInfo {
	public GameObject info;
	public int price;
	public string spriteName;
}
