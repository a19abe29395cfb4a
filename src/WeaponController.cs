using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Khẩu súng của người chơi: mỗi lần chạm vào biển sẽ bắn ra một tấm lưới, hoặc bắn Weapon Đặc biệt,
/// hoặc thả bom, bánh mì, sét nếu đã chọn trước đó.
/// </summary>
public class WeaponController : MonoBehaviour {

	public static WeaponController weaponCTL;
	public static GameObject uiRoot;											//Gốc UI, nơi sinh ra nhãn coin và biểu tượng đồng xu
	public static GameObject toCoinAreaGO;										//Đồng xu bay về đây
	public static UIWidget baseSpriteSize;										//Kích thước gốc của nhãn và biểu tượng coin

	public UIWidget baseSprite;

	[Header("Bảng súng: [weaponLevel].bulletList[bulletLevel]")]
	public WeaponItem[] weaponList;
	public UISprite gunSprite;

	[Header("Weapon Đặc biệt")]
	public GameObject specialWeaponParticle;
	public GameObject specialBulletPrefab;

	[Header("Bom, bánh mì, sét")]
	public GameObject bombPrefab;
	public GameObject breadPrefab;
	public float lightingRange;

	public float bulletLifeTime;												//Thời gian tồn tại của lưới, bom và đạn đặc biệt

	private List<WeaponActiveItem> listActiveWeapon;
	private int currentWeaponIndex;

	// "bomb", "food" hoặc "lighting" khi đã chọn, lần chạm tiếp theo sẽ thả nó
	private string armedItem;

	void Awake () {
		// GameController.Start gọi InitWeapon ngay, nên phải có weaponCTL từ Awake
		weaponCTL = this;
		uiRoot = GameObject.FindGameObjectWithTag(LIB.UI_ROOT_TAG);
		toCoinAreaGO = GameObject.FindGameObjectWithTag(LIB.COIN_AREA_TAG);
		baseSpriteSize = baseSprite;
	}
	
	// Update is called once per frame
	void Update () {
		if (!Input.GetMouseButtonDown(0)) {
			return;
		}
		// Khi có dialog thì bóng mờ nhận cú chạm; không bắn ở menu chính hay khi game đang dừng
		if (GameController.gameCTL.shadowGO.activeSelf || GameController.gameCTL.homeMenuGO.activeSelf || Time.timeScale == 0) {
			return;
		}

		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		point.z = 0;

		if (armedItem != null) {
			DropItem(point);
		} else if (GameController.isActiveSpecialWeapon) {
			ShootSpecialBullet(point);
		} else {
			ShootBullet(point);
		}
	}

	/// <summary>
	/// Giữ danh sách súng đang có và súng hiện tại, rồi hiện hình khẩu súng đó.
	/// </summary>
	public void InitWeapon(List<WeaponActiveItem> list, int index) {
		listActiveWeapon = list;
		currentWeaponIndex = index;
		gunSprite.spriteName = GetCurrentBullet().gunSpriteName;
	}

	public void EnableSpecialWeaponParticle() {
		specialWeaponParticle.SetActive(true);
	}

	/// <summary>
	/// Nút đổi súng: chuyển sang khẩu kế tiếp, hết danh sách thì quay về khẩu đầu.
	/// </summary>
	public void ChangeWeapon() {
		GameController.gameCTL.currentWeaponIndex = (currentWeaponIndex + 1) % listActiveWeapon.Count;
		InitWeapon(listActiveWeapon, GameController.gameCTL.currentWeaponIndex);
		GameController.gameCTL.SaveWeapon();
	}

	public void UseBomb() {
		UseItem("bomb", GameController.bombAmount);
	}

	public void UseBread() {
		UseItem("food", GameController.breadAmount);
	}

	public void UseLighting() {
		UseItem("lighting", GameController.lightingAmount);
	}

	private void UseItem(string kind, int amount) {
		if (amount <= 0) {
			GameController.gameCTL.ToggleSpecialNotificationDialog(kind);
		} else {
			armedItem = kind;
		}
	}

	private BulletItem GetCurrentBullet() {
		WeaponActiveItem item = listActiveWeapon[currentWeaponIndex];
		return weaponList[item.weaponLevel].bulletList[item.bulletLevel];
	}

	/// <summary>
	/// Bắn một tấm lưới tại điểm chạm, mỗi phát tốn số coin của viên đạn hiện tại.
	/// </summary>
	private void ShootBullet(Vector3 point) {
		BulletItem bullet = GetCurrentBullet();
		if (GameController.currentCoin < bullet.coin) {
			GameController.gameCTL.ToggleCoinNotificationDialog();
			return;
		}

		GameController.currentCoin -= bullet.coin;
		SoundController.soundCTL.FireBullet();

		GameObject net = (GameObject)Instantiate(bullet.bulletPrefabs, point, Quaternion.identity);
		net.GetComponent<SpideController>().damage = bullet.damage;
		Destroy(net, bulletLifeTime);

		GameController.gameCTL.SaveCoinAndShellExpStrength();
	}

	/// <summary>
	/// Weapon Đặc biệt: bắt hết cá nó chạm vào, rồi thanh Strength bắt đầu lại từ 0.
	/// </summary>
	private void ShootSpecialBullet(Vector3 point) {
		GameObject specialBullet = (GameObject)Instantiate(specialBulletPrefab, point, Quaternion.identity);
		Destroy(specialBullet, bulletLifeTime);
		SoundController.soundCTL.FireSpecialBullet();

		GameController.currentStrength = 0;
		GameController.isActiveSpecialWeapon = false;
		specialWeaponParticle.SetActive(false);

		GameController.gameCTL.SaveCoinAndShellExpStrength();
	}

	/// <summary>
	/// Thả món đã chọn (bom, bánh mì hoặc sét) tại điểm chạm.
	/// </summary>
	private void DropItem(Vector3 point) {
		switch (armedItem) {
		case "bomb":
			GameController.bombAmount--;
			SoundController.soundCTL.Bomb();
			GameObject bomb = (GameObject)Instantiate(bombPrefab, point, Quaternion.identity);
			Destroy(bomb, bulletLifeTime);
			break;
		case "food":
			GameController.breadAmount--;
			SoundController.soundCTL.Bread();
			// BreadEffectController tự huỷ sau 4 giây
			Instantiate(breadPrefab, point, Quaternion.identity);
			break;
		case "lighting":
			GameController.lightingAmount--;
			SoundController.soundCTL.Lighting();
			GameObject[] fish = GameObject.FindGameObjectsWithTag(LIB.FISH_TAG);
			for (int i = 0; i < fish.Length; i++) {
				// Con "normal" của cá cũng mang tag FISH nhưng không có FishController
				FishController fishController = fish[i].GetComponent<FishController>();
				if (fishController == null || Vector3.Distance(fish[i].transform.position, point) > lightingRange) {
					continue;
				}
				GameObject lighting = (GameObject)Instantiate(fishController.lightingPrefab, fish[i].transform.position, Quaternion.identity);
				lighting.transform.parent = fish[i].transform;
				lighting.GetComponent<LightingEffectController>().fishController = fishController;
				fishController.StopMoving();
			}
			break;
		}
		armedItem = null;

		GameController.gameCTL.SaveSpecialWeapon();
		GameController.gameCTL.UpdateSpecialWeaponValue();
	}
}

/// <summary>
/// Các loại đạn của một cấp súng, theo bulletLevel.
/// </summary>
[System.Serializable]
public class WeaponItem {
	public BulletItem[] bulletList;
}
