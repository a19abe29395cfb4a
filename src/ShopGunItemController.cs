/*
 * Runs one gun entry in the shop, identified by an object name of the form
 * weaponLevel_bulletLevel, such as "2_1". Start finds the price widgets among its children, shows
 * the price, and hides the unlock controls if GameController.listActiveWeapon already holds that
 * pair. UnlockWeapon takes the shells, adds the pair, sorts the list, rebuilds the weapons through
 * WeaponController, saves, and shows the unlocked state. Without enough shells it plays the fail
 * sound and toggles the shop closed and the shell notification open.
 */
using UnityEngine;

public class ShopGunItemController : MonoBehaviour {

	public GameObject unlockButton, statusGO, labelGO;
	public int priceValue;

	public UILabel priceLabel {
		get;
		set;
	}

	// Use this for initialization
	void Start () {
		priceLabel = transform.FindChild ("Price").FindChild ("Value").GetComponent<UILabel>();
		labelGO = transform.FindChild ("Price").FindChild ("Label").gameObject;
		statusGO = transform.FindChild ("Price").FindChild ("Status").gameObject;

		// int.Parse throws if either part is not an integer, and a name without '_' throws on the
		// index.
		int weaponLevel = int.Parse(name.Split('_')[0]);
		int bulletLevel = int.Parse(name.Split('_')[1]);

		priceLabel.text = priceValue + "";

		foreach (WeaponActiveItem item in GameController.gameCTL.listActiveWeapon) {
			if (item.weaponLevel == weaponLevel && item.bulletLevel == bulletLevel)
			{
				unlockButton.SetActive (false);
				statusGO.SetActive (true);
				priceLabel.gameObject.SetActive(false);
				labelGO.SetActive (false);
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void UnlockWeapon() {
		if (GameController.currentShell >= priceValue)
		{
			GameController.currentShell -= priceValue;
			int weaponLevel = int.Parse(name.Split('_')[0]);
			int bulletLevel = int.Parse(name.Split('_')[1]);

			GameController.gameCTL.listActiveWeapon.Add (new WeaponActiveItem(weaponLevel, bulletLevel));
			// Sorted before InitWeapon, so the weapon controller receives the ordered list with
			// the current index.
			GameController.gameCTL.SortWeaponList();


			WeaponController.weaponCTL.InitWeapon(GameController.gameCTL.listActiveWeapon,
													GameController.gameCTL.currentWeaponIndex);



			GameController.gameCTL.SaveWeapon();
			unlockButton.SetActive (false);
			statusGO.SetActive (true);
			priceLabel.gameObject.SetActive(false);
			labelGO.SetActive (false);
			
			GameController.gameCTL.SaveCoinAndShellExpStrength();
		SoundController.soundCTL.Coin();
		} else {
		SoundController.soundCTL.Fail();
		GameController.gameCTL.ToggleShopDialog();
		GameController.gameCTL.ToggleShellNotificationDialog();
		}
	}
}
