using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Globalization;

/// <summary>
/// Class này sẽ được chứa trong nguồn gốc Game. 
/// Sẽ giúp quản lý lượng tăng giảm chung cho toàn Game
/// Game sẽ có nhiều phần, mỗi phần tương ứng với 1 background, 1 leveliD
/// </summary>
public class GameController : MonoBehaviour {

	#region GameController

	public string iosGameId;
	
	public string androidGameId;

	public bool enableTestMode;

	[Header("Bảng nhiệm vụ toàn Game")]
	public MissionItem[] missionList;													//Bảng nhiệm vụ của Game

	[Header("Bảng cấp độ toàn Game")]
	public LevelItem[] levelList;														//Bảng Level thống kê theo số nhả một

	[Header("Tiền tặng sau khoảng thời gian")]
	public static int gainCoinAfterShortTime;											//Số tiền tặng sau một khoảng thời gian ngắn game chạy theo thời gian thực. 
	public static int gainCoinAfterLongTime;											//Số tiền tặng sau một khoảng thời gian dài game chạy theo thời gian thực 

	public UILabel bombLabel;															//Label hiển thị số lượng bom
	public UILabel breadLabel;															//Label hiển thị số lượng bánh mì
	public UILabel lightingLabel;														//Label hiển thị số lượng les
	public static int totalStrength;													//Tổng Strength cần để tạo nên Special Weapon
	public static int currentStrength;													//Strength hiện tại đã đạt được.
	private float strengthProgressValue;
	public float rateStrength;
	public int levelLabelIndex;

	private int coinProgressValue;
	private int shellProgressValue;

	[Header("Các thành phần UI")]
	public UILabel levelLabel;															//Đây là label chứa số hiệu của level hiện tại trong màn kết quả
	public UILabel coinLabel;															//Coin Label, nằm trên thanh coin trên màn hình chơi
	public UILabel shellLabel;															//Coin Shell, nằm trên thanh Shell trên màn hình chơi
	public UISprite strengthProgress;													//Thanh trạng thái Strength
	public UISprite levelSpriteProgress;												//Thang trạng thái Level
	public static int currentExp; 														//Lượng EXP ban đầu đc khởi tạo trong game
	public static int totalExp; 														//Tổng lượng EXP hiện tại trong Game
	private float expProgressValue;

	public GameObject[] generateFishPositionList;

	public static GameController gameCTL;												//Controller này sẽ có 1 biến static GameController để gọi biến của chính nó
	public GameObject notificationGO;													//Đây là nút thông báo khi nhận thưởng khi hoàn thành nhiệm vụ.
	public static bool isActiveSpecialWeapon;											//Trang thái kích hoạt Weapon Đặc biệt
	public bool isSpecialFishAppear;													//Trạng thái xuất hiện loại cá đặc biệt
	private GoogleMobileAdBanner gameBanner;
	private bool isStartGame;															
	public GameObject missionDialogGO;													//Dialog chứa thông tin về Nhiệm Vụ
	public GameObject shadowGO;															//Gameobject này sẽ sinh ra 1 Shadow tuỳ mỗi lần gọi Hàm
	public GameObject levelupDialogGO;													//Dialog chứa thông tin khi Qua màn
	public GameObject freeCoinDialog;													//Dialog chứa thông tin khi bấm Free Coin
	public GameObject wheelDialogGO;													//Dialog chứa thông tin khi bấm vào bánh xe may mắn
	public GameObject diaryDialogGO;													//Dialog chứa thông tin khi bấm vào cuốn Từ điển
	public GameObject shopDialogGO;														//Dialog chứa thông tin khi bấm vào cửa hàng
	public GameObject iapDialogGO;														//Dialog chứa thông tin khi bấm vào cửa hàng
	public GameObject pauseDialogGO;													//Dialog chứa thông tin khi bấm vào Pause
	public AudioButtonManager inPopupButton;
	public AudioButtonManager inSettingButton;
	public GameObject settingDialogGO;													//Dialog chứa thông tin Setting
	public GameObject coinNotificationDialogGO;											//Dialog xuất hiện khi hết tiền
	public GameObject pickShopNotificationGO;											//Dialog xuất hiện trong thông báo setting
	public GameObject shellNotificationDialogGO;										//Dialog xuất hiện khi hết đạn
	public GameObject leaderBoardDialogGO;												//Dialog xuất hiện khi bấm vào leaderBoard
	public GameObject specialNotificationDialogGO;										//Dialog xuất hiện khi bấm vào SpecialWeapon trên màn hình game
	public GameObject bombGO;															//Ảnh Bomb trong thông báo Special
	public GameObject foodGO;															//Ảnh Food trong thông báo Special
	public GameObject lightingGO;														//Ảnh Lighting trong thông báo Special
	public GameObject earnCoinDialogGO;													//Số Coin nhận khi qua màn
	public GameObject inviteDialogGO;													//Dialog thông báo mời bạn bè

	public GameObject levelDetailDialog;												//Dialog xuất hiện khi bấm vào level status

	public static int gainInvitedCoin = 1000;
	public static int invitedTime = 1800;
	public static int gainLoginFBCoin = 100;

	[Header("URL Đánh giá ứng dụng")]
	public string iOS_URL;
	public string android_URL; 

	[Header("URL Store ứng dụng")]
	public string iOS_Store_URL;
	public string android_Store_URl; 

	public GameObject homeMenuGO;														//Menu Game
	private int turnBackTime = 1;														//Số lần đã tạt qua màn chơi
	public GameObject loadingGO;

	public List<WeaponActiveItem> listActiveWeapon = new List<WeaponActiveItem>();		//Danh sách Weapon
	public Dictionary<string, int> fishDiary = new Dictionary<string, int>();			//Danh sách Diary

	public int levelID{ get; set; }														//Biến lưu trữ số hiệu Level hiện tại

	public float killFishRate{ get; set; }												//Hệ số tỉ lệ giết cá 

	private int SPEED_OF_NUMBER = 2;													//Hệ số tăng giảm Hiệu ứng

	[Header("URL Để share Facebook")]
	public string shareGameURL = "https://fishgame.example";							//Đường link để share Facebook

	public GameObject currentBackground{ get; set; }									//Bối cảnh của màn chơi hiện tại

	public int gainCoinByLevel{ get; set; }												//Số tiền user được thưởng khi qua màn
	public int gainShellByLevel{ get; set; }											//Số đạn user được thưởng khi qua màn

	public string countryCode = string.Empty;

	public static int currentCoin = 300;												//Số tiền hiện tại
	public static int currentShell = 8;													//Lượng đạn còn lại

	public int gainCoinByMission{ get; set; }											//Lượng coin thưởng khi hoàn thành nhiệm vụ
	public int gainShellByMission{ get; set; }											//Lượng đạn thưởng khi hoàn thành nhiệm vụ

	public static int bombAmount = 10;													//Số lượng Bomb
	public static int breadAmount = 5;													//Số lượng Bánh Mì
	public static int lightingAmount = 8;												//Số lượng Lighting

	public MissionItem currentMissionItem{ get; set; }									//Nhiệm vụ hiện tại
	public int missionIndex{ get; set; }												//Chỉ số nhiệm vụ hiện tại

	public int accomplishAmount { get; set;}											//Số lượng cá đã giết khi làm nhiệm vụ

	public int currentWeaponIndex{ get; set;}

	void Start ()
	{
		// The static reference is set before StartGame, since other components reach this
		// controller through gameCTL.
		gameCTL = this;																	//Tham chiếu chính nó
		GoogleAnalytics.StartTracking ();
		StartGame ();																	//Bắt đầu Game
		InitAds ();
		StartCoroutine (CheckIP ());
	}

	private void InitAds ()
	{
		// iPhone starts Unity Ads with iosGameId, Android with androidGameId.
		string gameId = Application.platform == RuntimePlatform.IPhonePlayer ? iosGameId : androidGameId;

		if (string.IsNullOrEmpty (gameId)) {
			Debug.LogError ("Failed to initialize Unity Ads. Game ID is null or empty.");
		} else if (!Advertisement.isSupported) {
			Debug.LogWarning ("Unable to initialize Unity Ads. Platform not supported.");
		} else if (Advertisement.isInitialized) {
			Debug.Log ("Unity Ads is already initialized.");
		} else {
			Debug.Log (string.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, enableTestMode ? "enabled" : "disabled"));
			Advertisement.Initialize (gameId, enableTestMode);
		}

		GoogleMobileAd.Init();
		gameBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
		GoogleMobileAd.LoadInterstitialAd ();	
	}

	public void ShowVideoAds ()
	{
		Advertisement.Show ();
	}

	/// <summary>
	/// Bắt đầu Game
	/// </summary>
	public void StartGame ()
	{
		//Nếu là lần đầu mở Game thì khởi tạo file mặc định
		bool isFirstTimeOpenGame = true;
		// The install flag is written before the defaults are built, so from here on this launch
		// and every later one take the load branch.
		if (!ES2.Exists ("Core.dll?tag=FIRST_TIME_INSTALLED")) {
			ES2.Save<bool> (true, "Core.dll?tag=FIRST_TIME_INSTALLED");
		} else {
			isFirstTimeOpenGame = false;
		}

		//Tạo 1 Weapon loại 0, Bullet 0 cho user để bắn
		if (isFirstTimeOpenGame) {

			listActiveWeapon.Add (new WeaponActiveItem (0, 0));
			listActiveWeapon.Add (new WeaponActiveItem (0, 1));
			listActiveWeapon.Add (new WeaponActiveItem (0, 2));
			listActiveWeapon.Add (new WeaponActiveItem (0, 3));
			currentWeaponIndex = 0;
			levelID = 0;
			currentShell = 8;
			currentCoin = 300;
			currentExp = 0;
			currentStrength = 0;
			bombAmount = 3;
			breadAmount = 3;
			lightingAmount = 3;
			missionIndex = 0;
			accomplishAmount = 0;

			fishDiary = new Dictionary<string, int> () {
				{ "ca1", 0 },
				{ "ca2", 0 },
				{ "ca3", 0 },
				{ "ca4", 0 },
				{ "ca5", 0 },
				{ "ca6", 0 },
				{ "ca7", 0 },
				{ "ca8", 0 },
				{ "ca9", 0 },
				{ "ca10", 0 },
				{ "ca11", 0 },
				{ "ca12", 0 },
				{ "ca13", 0 },
				{ "ca14", 0 },
				{ "ca15", 0 },
				{ "ca16", 0 },
				{ "ca17", 0 },
				{ "ca18", 0 },
				{ "ca19", 0 }
			};
				
			ES2.Save<string, int> (fishDiary, "Core.dll?tag=DIARY_DIR");
		} 
		//Nếu không thì load data từ device về
		else {
			listActiveWeapon = ES2.LoadList<WeaponActiveItem> ("Core.dll?tag=ACTIVE_WEAPON_LIST_DIR");
			currentWeaponIndex = ES2.Load<int> ("Core.dll?tag=CURRENT_WEAPON_INDEX_DIR");
			levelID = ES2.Load<int> ("Core.dll?tag=LEVEL_ID_DIR");
			currentShell = ES2.Load<int> ("Core.dll?tag=SHELL_DIR");
			currentCoin = ES2.Load<int> ("Core.dll?tag=COIN_DIR");
			currentExp = ES2.Load<int> ("Core.dll?tag=EXP_DIR");
			currentStrength = ES2.Load<int> ("Core.dll?tag=STRENGTH_DIR");
			bombAmount = ES2.Load<int> ("Core.dll?tag=BOMB_DIR");
			breadAmount = ES2.Load<int> ("Core.dll?tag=BREAD_DIR");
			lightingAmount = ES2.Load<int> ("Core.dll?tag=LIGHTING_DIR");
			missionIndex = ES2.Load<int> ("Core.dll?tag=MISSION_INDEX_DIR");
			accomplishAmount = ES2.Load<int> ("Core.dll?tag=MISSION_STATUS_DIR");
			fishDiary = ES2.LoadDictionary<string, int> ("Core.dll?tag=DIARY_DIR");
		}

		//Khởi tạo Weapon
		if (listActiveWeapon != null && listActiveWeapon.Count > 0) {
			WeaponController.weaponCTL.InitWeapon (listActiveWeapon, currentWeaponIndex);
		}

		LoadLevel (levelID);														//Luôn load level ở đầu Game
		// Saving straight after loading writes every key on a first run, so the ES2.Load calls in
		// the load branch find all their keys on later launches.
		SaveAllData ();
		UpdateSpecialWeaponValue ();												//Load số lượng Special Weapon

		//Load Nhiệm vụ đầu tiên của Game
		if (missionIndex >= missionList.Length) {
			missionIndex = UnityEngine.Random.Range (0, missionList.Length);
		}
		currentMissionItem = missionList [missionIndex];
			
		StartCoroutine("getTime");

		RateAppAlert ();

		isStartGame = true;
	}

	#region Rate App

	/// <summary>
	/// Actives the rate app alert.
	/// </summary>
	private void RateAppAlert ()
	{
		// The launch count is stored under this key. A stored -1 means the user gave a final
		// answer, and after that the prompt is never shown again.
		if (!ES2.Exists ("Core.dll?tag=RATE_APP_DIR")) {
			ES2.Save<int> (turnBackTime, "Core.dll?tag=RATE_APP_DIR");
		} else {
			turnBackTime = ES2.Load<int> ("Core.dll?tag=RATE_APP_DIR");
			if (turnBackTime >= 0) {
				turnBackTime++;
				ES2.Save<int> (turnBackTime, "Core.dll?tag=RATE_APP_DIR");
			} else {
				return;
			}
		}

		//Nếu user đã quay lại 3 lần màn chơi thì show RATE APP
		if (turnBackTime >= 3) {
			NativeToolkit.RateApp (
				"Rate This App", 
				"Please take a moment to rate this App", 
				"Rate Now",
				"Later", 
				"No, Thanks",
				"YOUR_APP_STORE_ID",
				RateAppCallBack);
		}
	}

	private void RateAppCallBack (string result)
	{
		// The result arrives as a numeric string. Results 0 and 2 stop later prompts, and 2 also
		// asks for feedback. Result 1 leaves the count so the prompt returns on the next launch.
		switch (int.Parse (result)) { 
		case 0:
			ES2.Save<int> (-1, "Core.dll?tag=RATE_APP_DIR");
			break;
		case 1:
			break;
		case 2:
			ES2.Save<int> (-1, "Core.dll?tag=RATE_APP_DIR");
			NativeToolkit.ShowAlert ("Feedback", 
				"Please take a moment to give us some feedbacks", 
				FeedBackAppCallBack, "OK");
			break;

		}
	}

	private void FeedBackAppCallBack (bool result)
	{
		if (result) {
			Application.OpenURL ("https://fishgame.example/feedback");
		}
	}

	#endregion

	/// <summary>
	/// Sắp xếp lại list Weapon user đang có
	/// Để đưa các weapon có sẳn nhưng HIDDEN(không sữ dụng đến) xuống cho xâu trong thanh viết tắt
	/// Để bắn nhanh thì bắn từ trên xuống, tại mỗi level lại ưu tiên với 1 loại Weapon khác nhau
	/// Để lợi dụng tối đa các Weapon user đang có
	/// </summary>
	public void SortWeaponList ()
	{
		//Sắp xếp ưu tiên ở ItemWeaponLevel trước (Loại Weapon) rồi đến ItemBulletLevel
		listActiveWeapon = listActiveWeapon.OrderBy (i => i.weaponLevel)
			.ThenBy (i => i.bulletLevel)
			.ToList ();
		
	}

	public void UpdateSpecialWeaponValue ()
	{
		bombLabel.text = bombAmount + "";
		breadLabel.text = breadAmount + "";
		lightingLabel.text = lightingAmount + "";
	}

	void Update ()
	{
		// Update does nothing until StartGame has finished, because the bars and labels depend on
		// the level totals that StartGame loads.
		if (!isStartGame) {
			return;
		}

		// Banner show and hide are skipped in the editor. The banner shows while the game is
		// frozen by a dialog (timeScale 0) or while the level-up dialog is open, which does not
		// freeze time. Otherwise it hides.
		if (!Application.isEditor) {
			if (Time.timeScale == 0) {
				if (gameBanner.IsLoaded && !gameBanner.IsOnScreen) {
					gameBanner.Show ();
				}
			} else if (levelupDialogGO.activeSelf) {
				if (gameBanner.IsLoaded && !gameBanner.IsOnScreen) {
					gameBanner.Show ();
				}
			} else if (gameBanner.IsLoaded && gameBanner.IsOnScreen) {
				gameBanner.Hide ();
			}
		}
		// Kiểm tra thanh trạng thái Strength
		if ((int)strengthProgressValue != currentStrength) {
			if (strengthProgressValue < currentStrength) {
				if (strengthProgressValue == 0) {
					strengthProgressValue = 1;
				} else if (strengthProgressValue * SPEED_OF_NUMBER < currentStrength) {
					strengthProgressValue *= SPEED_OF_NUMBER;
				} else {
					strengthProgressValue = currentStrength;
				}
			} else {
				strengthProgressValue--;
				if (strengthProgressValue <= 0) {
					strengthProgressValue = 0;
				}
			}
			// strengthProgressValue is a float, so this divides as floats. A totalStrength of 0
			// would give a non-finite fill.
			strengthProgress.fillAmount = strengthProgressValue / totalStrength;
		}	

		//Kiểm tra thanh trạng thái Level
		if ((int)expProgressValue != currentExp) {
			if (expProgressValue < currentExp) {
				if (expProgressValue == 0) {
					expProgressValue = 1;
				} else if (expProgressValue * SPEED_OF_NUMBER < currentExp) {
					expProgressValue *= SPEED_OF_NUMBER;
				} else {
					expProgressValue = currentExp;
				}
			} else {
				expProgressValue--;
				if (expProgressValue <= 0) {
					expProgressValue = 0;
				}
			}
			// The fill is the animated EXP divided by the current level's total EXP, so it runs
			// from 0 to 1 within each level.
			levelSpriteProgress.fillAmount = expProgressValue / totalExp;
		}

		//Kiểm tra thanh trạng thái Coin
		if (coinProgressValue != currentCoin) {
			if (coinProgressValue > currentCoin) {
				coinProgressValue--;
			}
			if (coinProgressValue < currentCoin) {
				if (coinProgressValue == 0) {
					coinProgressValue = 1;
				} else if (coinProgressValue * SPEED_OF_NUMBER < currentCoin) {
					coinProgressValue *= SPEED_OF_NUMBER;
				} else {
					coinProgressValue = currentCoin;
				}
			}
			coinLabel.text = coinProgressValue + "";
		}

		//Kiểm tra thanh trạng thái Shell
		if (shellProgressValue != currentShell) {
			if (shellProgressValue > currentShell) {
				shellProgressValue--;
			}
			if (shellProgressValue < currentShell) {
				if (shellProgressValue == 0) {
					shellProgressValue = 1;
				} else if (shellProgressValue * SPEED_OF_NUMBER < currentShell) {
					shellProgressValue *= SPEED_OF_NUMBER;
				} else {
					shellProgressValue = currentShell;
				}
			}
			shellLabel.text = shellProgressValue + "";
		}

		//Nếu lượng Strength đã đủ thì cho phép kích hoạt Weapon Đặc biệt
		if (!isActiveSpecialWeapon && currentStrength >= totalStrength) {
			isActiveSpecialWeapon = true;
			SoundController.soundCTL.LevelUp ();
			WeaponController.weaponCTL.EnableSpecialWeaponParticle ();
		}

		//Nếu lượng EXP đã đủ thì qua màn
		if (currentExp >= totalExp) {
			ToggleLevelupDialog ();
		}
	}

	/// <summary>
	/// Load level, data Màn chơi rồi cập nhật lại GameData		
	/// Dán background cho game
	/// Set lai tatal exp
	/// Set tổng strength
	/// Set tổng killFishRate
	/// SÊt tỉ lệ số lượng cá xuất hiện với cùng 1 loại cá
	/// </summary>
	/// 
	public void LoadLevel (int _levelId)
	{
		// The unclamped id is kept for the reward and the label. Levels beyond the list reuse the
		// last LevelItem's data but still show and pay by their own number.
		int unclampedLevelId = _levelId;
		if (_levelId >= levelList.Length) {
			_levelId = levelList.Length - 1;
		}
		LevelItem item = levelList [_levelId];

		//Nếu có bối cảnh thì destroy
		if (currentBackground != null) {
			Destroy (currentBackground);
		}
		//Sinh hình nền của level
			
		currentBackground = (GameObject)Instantiate (item.background, Vector3.zero, Quaternion.identity);
			
		//Set tổng lượng Exp
		totalExp = item.expAmount;

		//Set tổng lượng Strength
		totalStrength = item.strengthAmount;

		//Tỉ lệ để giết cá
		killFishRate = item.killFishRate;

		//Set số tiền tặng sau một khoảng thời gian ngắn game chạy theo thời gian thực
		gainCoinAfterShortTime = item.gainCoinAfterShortTime;

		//Set số tiền tặng sau một khoảng thời gian dài game chạy theo thời gian thực
		gainCoinAfterLongTime = item.gainCoinAfterLongTime;

		//Số tiền khi go mission
		gainCoinByLevel = 500 + (int)(500f * (unclampedLevelId * 0.15f));
		gainShellByLevel = item.gainShell;

		coinLabel.text = currentCoin + "";
		shellLabel.text = currentShell + "";
		strengthProgress.fillAmount = (float)currentStrength / totalStrength;
		levelSpriteProgress.fillAmount = (float)currentExp / totalExp;
		// The label number is 1-based and padded to two digits, so level id 6 shows "07" and level
		// id 12 shows "13".
		levelLabel.text = unclampedLevelId + 1 >= 10 ? (unclampedLevelId + 1).ToString () : "0" + (unclampedLevelId + 1).ToString ();

		//Destroy các khởi tạo cá trước đó
		FishLevelGenerator[] gen = GetComponents<FishLevelGenerator> ();
		foreach (FishLevelGenerator f in gen) {
			Destroy (f);
		}

		//Set lại tỉ lệ Strength có đc
		rateStrength = item.strengthRate;

		//Lặp qua tất cả các loại cá của level hiện tại
		foreach (FishItem cfi in item.fishList) {
			//Add component vào Game với tỉ lệ xuất hiện tương ứng
			FishLevelGenerator fl = gameObject.AddComponent<FishLevelGenerator> ();
			fl.fishPrefab = cfi.fishPrefab;
			fl.amountOfFish = cfi.amountOfFish;
			fl.repeatTime = cfi.repeatTime;
		}
	}

	/// <summary>
	/// Add coin Short time
	/// </summary>
	public void AddCoinShortTime ()
	{
		currentCoin += gainCoinAfterShortTime;
		SaveCoinAndShellExpStrength ();
	}

	/// <summary>
	/// Add coin Long time
	/// </summary>
	public void AddCoinLongTime ()
	{
		currentCoin += gainCoinAfterLongTime;
	}

	public void UpdateCoinUI ()
	{
	}

	public void UpdateShellUI ()
	{
	}

	public void UpdateStrengthProgress ()
	{
	}

	public void UpdateLevelProgress ()
	{
	}

	/// <summary>
	/// Updates the level label UI
	/// </summary>
	public void UpdateLevelLabelUI ()
	{
		levelLabel.text = levelID + 1 >= 10 ? (levelID + 1).ToString () : "0" + (levelID + 1).ToString ();
	}

	/// <summary>
	/// Lấy ra tất cả FishLevelGenerator hiện tại đang chạy
	/// </summary>
	/// <returns>The all current level generator.</returns>
	public List<FishLevelGenerator> getAllCurrentLevelGenerator ()
	{
		return new List<FishLevelGenerator> (GetComponents<FishLevelGenerator> ());	
	}

	/// <summary>
	/// Quản lí Show/ Hide Mission Dialog
	/// </summary>
	public void ToggleMissionDialog ()
	{
		if (missionDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			missionDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			missionDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			missionDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {

			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleMissionDialog", "ToggleMissionDialog", -1, false);

			missionDialogGO.SetActive (true);
			missionDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			missionDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			Time.timeScale = 0;
			missionDialogGO.GetComponent<MissionDialogController> ().UpdateMissionValue ();
		}
	}

	/// <summary>
	/// Unlike the other dialogs, this one never changes timeScale, so gameplay keeps running behind
	/// it. An interstitial is requested both when it opens and when it closes.
	/// </summary>
	public void ToggleLevelupDialog ()
	{
		if (levelupDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			levelupDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			levelupDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			levelupDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;		
			GoogleMobileAd.LoadInterstitialAd ();	
		} else {
			GoogleMobileAd.LoadInterstitialAd ();	

			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleLevelupDialog", "ToggleLevelupDialog", -1, false);

			levelupDialogGO.SetActive (true);
			levelupDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			levelupDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			levelupDialogGO.GetComponent<LevelUpDialogController> ().UpdateLevelInformation ();
			GetComponent<FireworkManager> ().FireInTheHole ();
		}
	}

	public void ToggleFreeCoinDialog ()
	{
		if (freeCoinDialog.activeSelf) {
			shadowGO.SetActive (false);
			freeCoinDialog.GetComponent<UIPlayTween> ().resetOnPlay = true;
			freeCoinDialog.GetComponent<UIPlayTween> ().Play (false);	
			freeCoinDialog.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleFreeCoinDialog", "ToggleFreeCoinDialog", -1, false);

			freeCoinDialog.SetActive (true);
			freeCoinDialog.GetComponent<UIPlayTween> ().resetOnPlay = true;
			freeCoinDialog.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			Time.timeScale = 0;
			freeCoinDialog.GetComponent<FreeCoinDialogController> ().UpdateValue ();
		}
	}

	public void ToggleWheelDialog ()
	{
		if (wheelDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			wheelDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			wheelDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			wheelDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleWheelDialog", "ToggleWheelDialog", -1, false);
			wheelDialogGO.SetActive (true);
			wheelDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			wheelDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			Time.timeScale = 0;
		}
	}

	public void ToggleDiaryDialog ()
	{
		if (diaryDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			diaryDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			diaryDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			diaryDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleDiaryDialog", "ToggleDiaryDialog", -1, false);

			diaryDialogGO.SetActive (true);
			diaryDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			diaryDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			diaryDialogGO.GetComponent<DiaryDialogController> ().UpdateValue ();
			Time.timeScale = 0;
		}
	}

	public void ToggleShopDialog ()
	{
		if (shopDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			shopDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			shopDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			shopDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleShopDialog", "ToggleShopDialog", -1, false);

			shopDialogGO.SetActive (true);
			shopDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			shopDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			Time.timeScale = 0;
		}
	}

	public void ToggleIAPDialog ()
	{
		if (iapDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			iapDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			iapDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			iapDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
			ShowIndicator (false);
		} else {
			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleIAPDialog", "ToggleShopDialog", -1, false);

			iapDialogGO.SetActive (true);
			iapDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			iapDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			iapDialogGO.GetComponent<IAPManager> ().InitIAP ();
			Time.timeScale = 0;
		}
	}

	public void TogglePauseDialog ()
	{
		if (pauseDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			pauseDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			pauseDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			pauseDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {

			GoogleAnalytics.Client.SendEventHit ("Play", "TogglePauseDialog", "TogglePauseDialog", -1, false);

			pauseDialogGO.SetActive (true);
			pauseDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			pauseDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			inPopupButton.UpdateSoundButton ();
			Time.timeScale = 0;
		}
	}

	public void ToggleSettingDialog ()
	{
		if (settingDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			settingDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			settingDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			settingDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {

			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleSettingDialog", "ToggleSettingDialog", -1, false);

			settingDialogGO.SetActive (true);
			settingDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			settingDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			inSettingButton.UpdateSoundButton ();
			settingDialogGO.GetComponent<SettingDialogController> ().UpdateDialog ();
			Time.timeScale = 0;
		}
	}

	public void ToggleCoinNotificationDialog ()
	{
		ToggleDialog (coinNotificationDialogGO, shadowGO);
	}

	public void TogglePickShopNotificationDialog ()
	{
		ToggleDialog (pickShopNotificationGO, shadowGO);
	}

	public void ToggleShellNotificationDialog ()
	{
		ToggleDialog (shellNotificationDialogGO, shadowGO);
	}

	public void ToggleLeaderBoardDialog ()
	{
		if (leaderBoardDialogGO.activeSelf) {
			shadowGO.SetActive (false);
			leaderBoardDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			leaderBoardDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			leaderBoardDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			GoogleAnalytics.Client.SendEventHit ("Play", "ToggleLeaderBoardDialog", "ToggleLeaderBoardDialog", -1, false);
			leaderBoardDialogGO.SetActive (true);
			leaderBoardDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			leaderBoardDialogGO.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			leaderBoardDialogGO.GetComponent<LeaderBoardController> ().UpdateDialogInfo ();
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Only the icon for the given kind is shown. An unknown kind leaves the three icons as they
	/// were.
	/// </summary>
	public void ToggleSpecialNotificationDialog (string info)
	{
		switch (info) {
		case "bomb":
			bombGO.SetActive (true);
			foodGO.SetActive (false);
			lightingGO.SetActive (false);
			break;
		case "food":
			bombGO.SetActive (false);
			foodGO.SetActive (true);
			lightingGO.SetActive (false);
			break;
		case "lighting":
			bombGO.SetActive (false);
			foodGO.SetActive (false);
			lightingGO.SetActive (true);
			break;
		}
		ToggleDialog (specialNotificationDialogGO, shadowGO);
	}

	public void ToggleEarnCoinDialog ()
	{
		GoogleAnalytics.Client.SendEventHit ("Play", "ToggleEarnCoinDialog", "ToggleEarnCoinDialog", -1, false);
		ToggleDialog (earnCoinDialogGO, shadowGO);
	}

	/// <summary>
	/// Opening a dialog freezes gameplay with timeScale 0 and shows the shadow. Closing it plays
	/// the tween in reverse, and the dialog is disabled only once that reverse tween ends.
	/// </summary>
	public void ToggleDialog (GameObject dialogGameObject, GameObject shadowGameObject)
	{
		if (dialogGameObject.activeSelf) {
			shadowGameObject.SetActive (false);
			dialogGameObject.GetComponent<UIPlayTween> ().resetOnPlay = true;
			dialogGameObject.GetComponent<UIPlayTween> ().Play (false);	
			dialogGameObject.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			dialogGameObject.SetActive (true);
			dialogGameObject.GetComponent<UIPlayTween> ().resetOnPlay = true;
			dialogGameObject.GetComponent<UIPlayTween> ().Play (true);
			shadowGameObject.SetActive (true);
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// This dialog toggles without the shadow.
	/// </summary>
	public void ToggleInviteNotification ()
	{
		if (inviteDialogGO.activeSelf) {
			inviteDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			inviteDialogGO.GetComponent<UIPlayTween> ().Play (false);	
			inviteDialogGO.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			inviteDialogGO.SetActive (true);
			inviteDialogGO.GetComponent<UIPlayTween> ().resetOnPlay = true;
			inviteDialogGO.GetComponent<UIPlayTween> ().Play (true);
			Time.timeScale = 0;
		}
	}

	public void ToggleLevelDetailDialog ()
	{
		if (levelDetailDialog.activeSelf) {
			shadowGO.SetActive (false);
			levelDetailDialog.GetComponent<UIPlayTween> ().resetOnPlay = true;
			levelDetailDialog.GetComponent<UIPlayTween> ().Play (false);
			levelDetailDialog.GetComponent<UIPlayTween> ().disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
			Time.timeScale = 1;
		} else {
			levelDetailDialog.SetActive (true);
			levelDetailDialog.GetComponent<UIPlayTween> ().resetOnPlay = true;
			levelDetailDialog.GetComponent<UIPlayTween> ().Play (true);
			shadowGO.SetActive (true);
			levelDetailDialog.GetComponent<LevelDetailDialogController> ().UpdateValue ();
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// Tạo sự kiện mỗi khi cá bị giết, kiểm tra nếu cá giết là cá đang làm nhiệm vụ
	/// Thì hiện bảng thông báo Hoàn thành nhiệm vụ và reset lại nhiệm vụ hiện tại
	/// </summary>
	/// <param name="fishName">Fish name.</param>
	public void KillFish (string fishName)
	{
		// Unity names a spawned copy after its prefab with "(Clone)" added, so only instances of
		// the mission prefab count toward the mission.
		if (fishName == currentMissionItem.fishPrefab.name + "(Clone)") {
			accomplishAmount++;
			if (accomplishAmount >= currentMissionItem.amountOfFish) {
				currentCoin += currentMissionItem.gainCoin;
				currentShell += currentMissionItem.gainShell;
				// The text before the first '-' in the prefab name is passed on as the sprite name
				// for the notification.
				ShowMissionNotification (currentMissionItem.fishPrefab.name.Split ('-')[0], currentMissionItem.gainCoin, currentMissionItem.gainShell);

				// After a mission is rewarded, the next mission in the list follows. Past the end
				// of the list a random mission is picked, and progress restarts at 0.
				missionIndex++;
				if (missionIndex >= missionList.Length){
					missionIndex = UnityEngine.Random.Range (0, missionList.Length);
				}
				currentMissionItem = missionList [missionIndex];
				accomplishAmount = 0;
			}
			// Progress is saved on every matching kill, not only when the mission completes.
			SaveMission ();
		}
	}

	/// <summary>
	/// Lấy ra lượng EXP tích lũy cho đến màn chơi hiện tại
	/// </summary>
	/// <returns>The current total EXP.</returns>
	public int getCurrentTotalEXP ()
	{
		int exp = currentExp;
		if (levelID > levelList.Length) {
			for (int i = 0; i < levelList.Length; i++) {
				exp += levelList [i].expAmount;
			}
			for (int i = levelList.Length; i < levelID; i++) {
				exp += levelList [levelList.Length - 1].expAmount;
			}
		} else {
			for (int i = 0; i < levelID; i++) {
				exp += levelList [i].expAmount;
			}
		}
		return exp;
	}

	/// <summary>
	/// Từ tổng điểm EXP, lấy ra xem điểm EXP nằm ở phần nào
	/// </summary>
	/// <returns>The current level from exp.</returns>
	/// <param name="exp">EXP.</param>
	public int getCurrentLevelFromExp (int exp)
	{
		int level = 0;
		while (exp > 0) {
			if (level >= levelList.Length) {
				exp -= levelList [levelList.Length - 1].expAmount;	
			} else {
				exp -= levelList [level].expAmount;
			}
			level++;
		}
		return level;
	}
	
	/// <summary>
	/// Shows the mission notification.
	/// </summary>
	/// <param name="fishSprite">Fish sprite.</param>
	/// <param name="gainCoin">Gain coin.</param>
	/// <param name="gainShell">Gain shell.</param>
	public void ShowMissionNotification (string fishSprite, int gainCoin, int gainShell)
	{
		notificationGO.GetComponent<MissionNotification> ().Play (fishSprite, gainCoin, gainShell);
	}
	#region SAVE LOAD DATA

	public void SaveWeapon ()
	{
		ES2.Save<WeaponActiveItem> (listActiveWeapon, "Core.dll?tag=ACTIVE_WEAPON_LIST_DIR");
		ES2.Save<int> (currentWeaponIndex, "Core.dll?tag=CURRENT_WEAPON_INDEX_DIR");
	}

	public void SaveCoinAndShellExpStrength ()
	{
		ES2.Save<int> (currentCoin, "Core.dll?tag=COIN_DIR");
		ES2.Save<int> (currentShell, "Core.dll?tag=SHELL_DIR");
		ES2.Save<int> (currentExp, "Core.dll?tag=EXP_DIR");
		ES2.Save<int> (currentStrength, "Core.dll?tag=STRENGTH_DIR");
	}


	public void SaveLevel ()
	{
		ES2.Save<int> (levelID, "Core.dll?tag=LEVEL_ID_DIR");
	}

	public void SaveMission ()
	{
		ES2.Save<int> (missionIndex, "Core.dll?tag=MISSION_INDEX_DIR");
		ES2.Save<int> (accomplishAmount, "Core.dll?tag=MISSION_STATUS_DIR");
	}


	public void SaveSpecialWeapon ()
	{
		ES2.Save<int> (bombAmount, "Core.dll?tag=BOMB_DIR");
		ES2.Save<int> (breadAmount, "Core.dll?tag=BREAD_DIR");
		ES2.Save<int> (lightingAmount, "Core.dll?tag=LIGHTING_DIR");
	}

	/// <summary>
	/// Saves all data.
	/// </summary>
	public void SaveAllData ()
	{
		SaveWeapon ();
		SaveCoinAndShellExpStrength ();
		SaveLevel ();
		SaveMission ();
		SaveSpecialWeapon ();
	}

	#endregion

	#region Log Fish Diary

	/// <summary>
	/// Logs the fish diary.
	/// </summary>
	/// <param name="fishName">Fish name.</param>
	public void LogFishDiary (string fishName)
	{
		// The key must already exist. The dictionary only holds the names set up on first run (or
		// loaded from the device), and an unknown name throws KeyNotFoundException.
		fishDiary [fishName]++;
		ES2.Save<string, int> (fishDiary, "Core.dll?tag=DIARY_DIR");
	}

	#endregion

	#region Wheel Dialog

	private IEnumerator getTime ()
	{
		WWW www = new WWW ("https://selbero.example/gettime.php");
		yield return www;
		if (www.text.Length > 0) {
			// The server's time string must match the "yyyy-MM-dd HH:mm:ss" pattern exactly.
			// ParseExact throws on any other text, and a thrown exception ends this coroutine
			// without opening the wheel or saving a time.
			DateTime myDate = DateTime.ParseExact (www.text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			// With no saved time, this is the first check on this device, so the wheel opens at
			// once and the server time is stored as the start of the next wait.
			if (!ES2.Exists ("Core.dll?tag=BONUS_TIME_DIR")) {
				ToggleWheelDialog ();
				// ToString("s") gives "yyyy-MM-ddTHH:mm:ss". Replacing the "T" with a space gives
				// the same pattern that ParseExact reads back on the next launch, so the two
				// formats must stay in step.
				ES2.Save<string> (myDate.ToString ("s").Replace ("T", " "), "Core.dll?tag=BONUS_TIME_DIR");
			} else {
				DateTime lastLogin = DateTime.ParseExact (ES2.Load<string> ("Core.dll?tag=BONUS_TIME_DIR"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

				// The gap is measured between two server times, so changing the device clock does
				// not shorten the wait.
				TimeSpan diff = myDate - lastLogin;
				//Kiểm tra thời gian bắt đầu nhận thưởng là 3600s kể từ thời gian HIỆN TẠI
				if (diff.TotalSeconds >= LIB.dailyBonusTime) {
					ToggleWheelDialog ();
					ES2.Save<string> (myDate.ToString ("s").Replace ("T", " "), "Core.dll?tag=BONUS_TIME_DIR");
				}
			}
		} else {
			Debug.Log ("No Internet: " + www.error);
		}
	}

	#endregion

	#region Rate App

	public void RateApp ()
	{
		GoogleAnalytics.Client.SendEventHit ("MainMenu", "RateApp", "RateApp", -1, false);
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL (android_URL);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL (iOS_URL);
		}
	}

	public void MoreApp ()
	{
		GoogleAnalytics.Client.SendEventHit ("MainMenu", "MoreApp", "MoreApp", -1, false);
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL (android_Store_URl);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL (iOS_Store_URL);
		}
	}

	public void BackHome ()
	{
		homeMenuGO.SetActive (true);
		homeMenuGO.GetComponent<TweenAlpha> ().PlayReverse ();
	}

	#endregion

	#region Bonus Time

	public void PlayGame ()
	{
		StartCoroutine ("CheckBonusTimer");
	}

	void OnApplicationPause (bool isPaused)
	{
		if (!isPaused) {
			// This runs again when the app comes back from the background, so the counter catches
			// up on the time spent away, measured by the server clock.
			StartCoroutine ("CheckBonusTimer");
		}
	}

	private IEnumerator CheckBonusTimer ()
	{
		WWW www = new WWW ("https://selbero.example/gettime.php");
		yield return www;
		if (www.text.Length > 0) {
			DateTime myDate = DateTime.ParseExact (www.text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			if (!ES2.Exists ("Core.dll?tag=BONUS_TIME_COUNTER_DIR")) {
				// The first check on this device starts the counter with 0 and stores the server
				// time as the start of the 1800-second wait.
				BonusTimeCounter.timeCTL.RestartCounter (0f);
				ES2.Save<string> (myDate.ToString ("s").Replace ("T", " "), "Core.dll?tag=BONUS_TIME_COUNTER_DIR");
			} else {
				DateTime lastLogin = DateTime.ParseExact (ES2.Load<string> ("Core.dll?tag=BONUS_TIME_COUNTER_DIR"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				TimeSpan diff = myDate - lastLogin;
				//Kiểm tra thời gian bắt đầu nhận thưởng là 1800s kể từ thời gian HIỆN TẠI
				if (diff.TotalSeconds >= LIB.MAX_BONUS_TIMER) {
					// At 1800 seconds or more the bonus is ready and the counter is marked done
					// instead of restarted.
					BonusTimeCounter.timeCTL.Done ();
				} else {
					// The counter resumes with whatever is left of the 1800 seconds. For example,
					// 1200 seconds since the stored time leaves 600 to count. This branch never
					// rewrites the stored time, so the wait keeps its original start across
					// launches.
					BonusTimeCounter.timeCTL.RestartCounter (LIB.MAX_BONUS_TIMER - (float)diff.TotalSeconds);
				}
			}
		} else {
			// Without a server time nothing is compared or saved, and the label says so.
			BonusTimeCounter.timeCTL.timeLabel.text = "No Internet!";
		}
	}

	#endregion

	#region Android Pop-up

	public void AlertForMobile ()
	{
	}

	#endregion

	public void ShowIndicator (bool isShow)
	{
		if (isShow) {
			loadingGO.SetActive (true);
		} else {
			loadingGO.SetActive (false);
		}
	}

	public void CreateMessage (string title, string description)
	{
		AndroidMessage.Create (title, description);
	}

	IEnumerator CheckIP()
	{
		WWW www = new WWW ("https://www.selbero.example/checkip.php");
		yield return www;
		if (www.text.Length > 0) {
			// The country code stays empty when the response is empty.
			IPLocation ipInfo = JsonUtility.FromJson<IPLocation> (www.text);
			countryCode = ipInfo.country_code;
		}
	}

	public void ShowFULLAds ()
	{
		// Interstitials are shown only from level id 4 on, which the label shows as "05".
		if (gameCTL.levelID >= 4) {
			if (GoogleMobileAd.IsInterstitialReady) {
				Debug.Log ("Show Fullscreen Ads");
				GoogleMobileAd.ShowInterstitialAd ();
			}
		}
	}
	#endregion

}
