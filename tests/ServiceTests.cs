/*
 * Drives whole runs of the game through World to check the in-app store, the free-coin chest, the
 * wheel, the earn-coin rewards, settings, dialogs, the leaderboard, the rate prompt and the
 * start-up services. Features gated by time are steered by SaveAgo. It writes a past timestamp
 * under an ES2 tag before a restart, a resume or a click makes the game read it again. Tests that
 * cover both stores loop over Platforms with a fresh World each time. Cases without network open a
 * second World with the network switched off. Results are read from labels, saved values, printed
 * lines and the lines of the native message screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

public class ServiceTests {
	/// <summary>
	/// A null platform runs the default path, which uses the Android purchase manager in the tests
	/// below.
	/// </summary>
	static readonly string[] Platforms = { null, "IPhonePlayer" };

	// A first launch with the wheel that opens by itself closed again.
	static World Open(string platform = null, string country = null) {
		World w = new World(platform: platform, country: country);
		return w.Run("click WheelCloseButton", "wait 0.5");
	}

	static void SaveAgo(string tag, int seconds) {
		// Writes a time that is the given number of seconds in the past, in an invariant culture
		// format, under the same "Core.dll?tag=" key that the game's saved values use.
		ES2.Save(DateTime.Now.AddSeconds(-seconds).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), "Core.dll?tag=" + tag);
	}

	static string Label(string parent, string child) {
		return World.Find(parent).transform.FindChild(child).GetComponent<UILabel>().text;
	}

	static string EarnLabel() {
		// Reads the message label of the earn-coin dialog, where both rewards and refusals are
		// reported.
		return World.Get<EarnCoinController>("EarnCoinDialog").earnCoinLabel.text;
	}

	static bool Active(string name) {
		return World.Find(name).activeSelf;
	}

	[Fact]
	public void Job15_InAppShopListsProductsAndBuyFailsUnpaid() {
		foreach (string platform in Platforms) {
			using (World w = Open(platform)) {
				// Each store lists 12 products, from 3000 coins at 0.99 USD with no bonus to 18000
				// at 79.99 USD with +50%.
				w.Run("click IAPButton", "wait 0.5");
				List<ProductItemController> items = Host.SceneObjects.Select(g => g.GetComponent<ProductItemController>()).Where(p => p != null).ToList();
				Assert.Equal(12, items.Count);
				Assert.Equal(new[] { "3000", "+0%", "0.99 USD" }, new[] { items[0].descInfoLabel.text, items[0].discountInfoLabel.text, items[0].priceInfoLabel.text });
				Assert.Equal(new[] { "18000", "+50%", "79.99 USD" }, new[] { items[11].descInfoLabel.text, items[11].discountInfoLabel.text, items[11].priceInfoLabel.text });
				// No paid answer is queued, so the purchase fails on the native screen and the
				// saved coins and shells keep their defaults.
				w.Run("click BuyButton");
				Assert.Contains(NativeScreen.Lines(), l => l.StartsWith("Transaction Failed: Error code: "));
				Assert.Equal(new[] { 300, 8 }, new[] { World.Saved<int>("COIN_DIR"), World.Saved<int>("SHELL_DIR") });
				Assert.Equal(300, GameController.currentCoin);
			}
		}
	}

	[Fact]
	public void Rule_IPhoneStoreListsItsOwnProductsWithDiscountsByTheCheapestRate() {
		using (World w = Open("IPhonePlayer")) {
			List<IOSProductTemplate> store = ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products;
			// The three products are added in a scrambled order, but they are listed by price. The
			// coin discount is measured against the cheapest coin rate: 3000 / 0.99 ≈ 3030 coins
			// per dollar and 12000 / 2.99 ≈ 4013, and 4013 / 3030 ≈ 1.32, so +32%. The shell
			// product has no cheaper shell product to compare with, so it shows +0%.
			store.Add(new IOSProductTemplate { Id = "a", DisplayName = "12,000 coins", Price = 2.99f, CurrencyCode = "USD" });
			store.Add(new IOSProductTemplate { Id = "b", DisplayName = "3,000 coins", Price = 0.99f, CurrencyCode = "USD" });
			store.Add(new IOSProductTemplate { Id = "c", DisplayName = "150 shells", Price = 0.99f, CurrencyCode = "USD" });
			w.Run("click IAPButton", "wait 0.5");
			List<ProductItemController> items = Host.SceneObjects.Select(g => g.GetComponent<ProductItemController>()).Where(p => p != null).ToList();
			Assert.Equal(new[] { "3,000|+0%|0.99USD", "150|+0%|0.99USD", "12,000|+32%|2.99USD" }, items.Select(i => i.descInfoLabel.text + "|" + i.discountInfoLabel.text + "|" + i.priceInfoLabel.text));
			// Queuing a paid answer lets the first product, 3000 coins, be bought: 300 + 3000 =
			// 3300.
			ISN_Singleton<IOSInAppPurchaseManager>.Instance.AnswerPaid(true);
			w.Run("click BuyButton");
			Assert.Equal(3300, World.Saved<int>("COIN_DIR"));
		}
	}

	[Fact]
	public void Rule_InAppShopBuyPaidAddsAndSavesTheCoinsOnBothPlatforms() {
		foreach (string platform in Platforms) {
			using (World w = Open(platform)) {
				w.Run("click IAPButton", "wait 0.5");
				// Each platform answers through its own purchase manager, so the paid answer is
				// queued on the one that matches.
				if (platform == null) {
					AndroidInAppPurchaseManager.Client.AnswerPaid(true);
				} else {
					ISN_Singleton<IOSInAppPurchaseManager>.Instance.AnswerPaid(true);
				}
				w.Run("click BuyButton", "wait 0.5");
				Assert.Equal(3300, World.Saved<int>("COIN_DIR"));
				Assert.Contains(NativeScreen.Lines(), l => l.StartsWith("Product Purchased: "));
			}
		}
	}

	[Fact]
	public void Job16_ChestOpensFreeCoinDialogWhoseOKPaysAndRestartsTheCounter() {
		using (World w = Open()) {
			// The chest is ready on the first play. Its OK pays 500 (300 → 800), starts a 30 min
			// countdown and schedules a single reminder.
			w.Run("click PlayButton", "wait 1.5", "click ChestButton");
			Assert.Equal("+500", Label("FreeCoinDialog", "Coin"));
			Assert.True(Active("Reminder"));
			w.Run("click FreeCoinOKButton", "wait 0.5");
			Assert.Equal(800, World.Saved<int>("COIN_DIR"));
			Assert.Equal("00:30:00", World.Text("ChestTime"));
			// A click while the countdown runs still returns some output from Program.Run.
			Assert.NotEqual(string.Empty, Program.Run("click ChestButton"));
			Assert.EndsWith("It's time to open your FREE COINS chest! (in 30 min)", Assert.Single(NativeToolkit.Scheduled));
		}
	}

	[Fact]
	public void Rule_ChestIsReadyOnly30MinutesAfterTheLastByServerTimeOnPlayOrComingBackAndNeedsNetwork() {
		using (World w = Open()) {
			// A chest opened 1000 s ago leaves 1800 − 1000 = 800 s, about 13 min 20 s, so the
			// label starts with "00:13:".
			SaveAgo("BONUS_TIME_COUNTER_DIR", 1000);
			w.Run("click PlayButton", "wait 0.1");
			Assert.StartsWith("00:13:", World.Text("ChestTime"));
			Assert.NotEqual(string.Empty, Program.Run("click ChestButton"));
			w.Run("pause");
			// Moving the stamp past 30 min while paused shows the chest as ready once play
			// resumes.
			SaveAgo("BONUS_TIME_COUNTER_DIR", 1801);
			w.Run("resume", "wait 0.1", "click ChestButton");
			Assert.Equal("00:00:00", World.Text("ChestTime"));
			// With the server switched off through this variable, OK cannot fetch the time, so the
			// label reports no internet and the coins stay at 300.
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", "off");
			w.Run("click FreeCoinOKButton", "wait 0.5");
			Assert.Equal("No Internet!", World.Text("ChestTime"));
			Assert.Equal(300, World.Saved<int>("COIN_DIR"));
		}
		using (World w = new World(network: false)) {
			w.Run("click PlayButton", "wait 0.1");
			Assert.Equal("No Internet!", World.Text("ChestTime"));
		}
	}

	[Fact]
	public void Rule_ChestReminderIsVietnameseForVNAndItsNoteShowsOnlyOnce() {
		using (World w = Open(country: "VN")) {
			w.Run("click PlayButton", "wait 1.5", "click ChestButton", "click FreeCoinOKButton", "wait 0.5");
			// For the VN country the scheduled reminder is in Vietnamese. After the next chest is
			// opened, its Reminder note no longer shows.
			Assert.StartsWith("Bắn Cá Đại Dương: Chúc mừng quý khách", Assert.Single(NativeToolkit.Scheduled));
			SaveAgo("BONUS_TIME_COUNTER_DIR", 1801);
			w.Restart();
			w.Run("click PlayButton", "wait 0.1", "click ChestButton");
			Assert.False(Active("Reminder"));
		}
	}

	[Fact]
	public void Job17_ShortTimeBonusAddsTheLevelsCoinsWithAFloatingLabel() {
		using (World w = Open()) {
			// Open already waited 0.5 s. The bonus is not paid by 10 s but is by about 10.9 s, and
			// it adds the level's 10 coins with a floating label that starts at (500, −300).
			w.Run("wait 9.5");
			Assert.Equal(300, GameController.currentCoin);
			w.Run("wait 0.9");
			Assert.Equal(310, GameController.currentCoin);
			Assert.Equal(310, World.Saved<int>("COIN_DIR"));
			GameObject label = World.Find("FloatingCoinLabel(Clone)");
			Assert.Equal("+10", label.GetComponent<UILabel>().text);
			Assert.Equal(new Vector3(500, -300, 0), label.GetComponent<TweenPosition>().from);
			Assert.NotNull(World.Find("FloatingCoinIcon(Clone)"));
		}
	}

	[Fact]
	public void Job18_WheelOpensOnFirstRunPaysItsSegmentOnceAndTellsTheNextTime() {
		using (World w = new World()) {
			Assert.True(Active("WheelDialog"));
			// The spin pays nothing at once. After 2.5 s exactly one segment is highlighted, and
			// its coins are added and saved.
			w.Run("wait 5", "click SpinButton");
			Assert.Equal(300, GameController.currentCoin);
			w.Run("wait 2.5");
			RotateItem won = Assert.Single(World.Get<WheelDialogController>("WheelDialog").listColor, r => r.uiLabel.GetComponent<TweenColor>().enabled);
			Assert.Equal(300 + won.coin, World.Saved<int>("COIN_DIR"));
			// The time is taken before and after the click, so the label can match even if a
			// second ticks over during the click.
			string next = DateTime.Now.AddHours(1).ToString("HH:mm:ss");
			w.Run("click SpinButton");
			Assert.Contains(World.Text("TimeLabel"), new[] { next, DateTime.Now.AddHours(1).ToString("HH:mm:ss") });
			w.Run("wait 2.5");
			// A second spin inside the hour pays nothing more.
			Assert.Equal(300 + won.coin, World.Saved<int>("COIN_DIR"));
		}
	}

	[Fact]
	public void Rule_WheelOpensAgainOnlyAnHourAfterTheLastByServerTime() {
		using (World w = Open()) {
			// 3500 s ago is under the hour, so the wheel stays closed. At 3601 s it opens. The
			// third launch shows it closed again, so opening it must store a fresh time.
			SaveAgo("BONUS_TIME_DIR", 3500);
			w.Restart();
			Assert.False(Active("WheelDialog"));
			SaveAgo("BONUS_TIME_DIR", 3601);
			w.Restart();
			Assert.True(Active("WheelDialog"));
			w.Restart();
			Assert.False(Active("WheelDialog"));
		}
		// Without network the server time cannot be read, and the wheel does not open.
		using (new World(network: false)) {
			Assert.False(Active("WheelDialog"));
		}
	}

	static readonly string[] EarnButtons = { "ShareButton", "LikeButton", "RateAppButton", "MoreGameButton", "VideoButton" };

	[Fact]
	public void Job19_EarnCoinsPaysForShareLikeRateMoreGamesAndVideo() {
		using (World w = Open()) {
			w.Run("click EarnCoinButton");
			foreach (string b in EarnButtons) {
				int coins = GameController.currentCoin;
				w.Run("click " + b);
				// Each of the five rewards must raise the coins and save them at once. Together
				// they add 350, taking 300 to 650.
				Assert.True(GameController.currentCoin > coins, b);
				Assert.Equal(GameController.currentCoin, World.Saved<int>("COIN_DIR"));
			}
			Assert.Equal(650, GameController.currentCoin);
			Assert.Equal("You earned 50 coin from watch video", EarnLabel());
			List<string> printed = w.Take();
			foreach (string s in new[] { "FB: shared https://fishgame.example/rate/android", "open url: https://fishgame.example/facebook",
				"open url: https://fishgame.example/rate/android", "open url: https://fishgame.example/store/android", "Unity Ads: a video ad plays" }) {
				Assert.Contains(printed, l => l.StartsWith(s));
			}
		}
	}

	[Fact]
	public void Rule_EarnCoinsRefusesWithinCooldownsAndAfterOnceOnlyRewardsAndWithoutNetwork() {
		// Stamps of 3590 s ago fall within the one-hour cooldown. The like and rate flags are
		// saved as already used, since those rewards are paid once only.
		string[] timed = { "BONUS_SHARE_FB_DIR", "BONUS_MORE_GAME_DIR", "BONUS_WATCH_VIDEO_DIR" };
		using (World w = Open()) {
			foreach (string tag in timed) {
				SaveAgo(tag, 3590);
			}
			ES2.Save(true, "Core.dll?tag=BONUS_LIKE_PAGE_DIR");
			ES2.Save(true, "Core.dll?tag=BONUS_RATE_APP_DIR");
			string[] refused = { "Share Button is disabled until ", "You've already liked FB Page!", "You've already rated App!", "More game is disabled until ", "Video is enable in " };
			w.Run("click EarnCoinButton");
			for (int i = 0; i < EarnButtons.Length; i++) {
				w.Run("click " + EarnButtons[i]);
				Assert.StartsWith(refused[i], EarnLabel());
			}
			// The video cooldown leaves 3600 − 3590 = 10 s, and 9 is allowed as well, for time
			// passing during the run.
			Assert.Matches("^Video is enable in (9|10) seconds$", EarnLabel());
			Assert.Equal(300, GameController.currentCoin);
			foreach (string tag in timed) {
				SaveAgo(tag, 3601);
			}
			// Once the stamps are past the hour, share, more games and video pay again, adding 150
			// in all.
			w.Run("click ShareButton", "click MoreGameButton", "click VideoButton");
			Assert.Equal(450, GameController.currentCoin);
		}
		using (World w = new World(network: false)) {
			foreach (string b in EarnButtons) {
				// The World is restarted before each button, so every refusal is checked from the
				// same fresh state, with the coins left at 300.
				w.Restart();
				w.Run("click EarnCoinButton", "click " + b);
				Assert.Equal("No internet connection!", EarnLabel());
			}
			Assert.Equal(300, GameController.currentCoin);
		}
	}

	[Fact]
	public void Job20_SettingsSwitchLanguageAndGreyTheChosenButton() {
		using (World w = Open()) {
			w.Run("click SettingButton");
			UIButton en = World.Get<UIButton>("EnglishButton"), vi = World.Get<UIButton>("VietnameseButton");
			// The button of the current language is grey and the other one white, and each click
			// swaps them.
			Assert.Equal(new[] { Color.gray, Color.white }, new[] { en.defaultColor, vi.defaultColor });
			w.Run("click VietnameseButton");
			Assert.Equal("Vietnamese", LocalizationManager.CurrentLanguage);
			Assert.Equal(new[] { Color.white, Color.gray }, new[] { en.defaultColor, vi.defaultColor });
			w.Run("click EnglishButton");
			Assert.Equal("English", LocalizationManager.CurrentLanguage);
			Assert.Equal(new[] { Color.gray, Color.white }, new[] { en.defaultColor, vi.defaultColor });
		}
	}

	[Fact]
	public void Job21_SoundButtonsTurnMusicOffAndOnAndTheChoiceSurvivesARestart() {
		using (World w = Open()) {
			// Turning the music off sets the volume to 0. This survives a restart, and turning it
			// back on from settings saves a volume of 0.8.
			w.Run("click PauseButton", "click PauseSoundButton");
			Assert.Equal(0f, World.Get<AudioSource>("SoundController").volume);
			Assert.Equal("music-off", World.Get<UISprite>("PauseSoundButton").spriteName);
			w.Restart();
			Assert.Equal(0f, World.Get<AudioSource>("SoundController").volume);
			w.Run("click SettingButton");
			Assert.Equal("music-off", World.Get<UISprite>("SettingSoundButton").spriteName);
			w.Run("click SettingSoundButton");
			Assert.Equal(0.8f, World.Get<AudioSource>("SoundController").volume);
			Assert.Equal("music-on", World.Get<UISprite>("SettingSoundButton").spriteName);
			Assert.Equal(0.8f, World.Saved<float>("AUDIO_VOLUME_DIR"));
		}
	}

	[Fact]
	public void Job22_DialogsOpenOverTheShadowFreezePlayAndClose() {
		using (World w = Open()) {
			// With coins and all three items at zero, a tap opens the coin notification, and the
			// item buttons open the special notification.
			foreach (string tag in new[] { "COIN_DIR", "SHELL_DIR", "BOMB_DIR", "BREAD_DIR", "LIGHTING_DIR" }) {
				ES2.Save(0, "Core.dll?tag=" + tag);
			}
			w.Restart();
			w.Run("click PlayButton", "wait 1");
			string[] icons = { "BombIcon", "BreadIcon", "LightingIcon" };
			// Each tuple gives the command that opens a dialog (steps split on '|'), the dialog,
			// its close button and, for item dialogs, the one icon that must be shown.
			foreach (var (open, dialog, close, icon) in new[] {
				("click PauseButton", "PauseDialog", "PauseCloseButton", null),
				("tap 640 360", "CoinNotificationDialog", "CoinNotificationCloseButton", null),
				("click PickShopButton", "PickShopDialog", "PickShopCloseButton", null),
				("click ShopButton|click WeaponTab1Button|click Unlock1_0", "ShellNotificationDialog", "ShellNotificationCloseButton", null),
				("click BombButton", "SpecialNotificationDialog", "SpecialCloseButton", "BombIcon"),
				("click BreadButton", "SpecialNotificationDialog", "SpecialCloseButton", "BreadIcon"),
				("click LightingButton", "SpecialNotificationDialog", "SpecialCloseButton", "LightingIcon"),
				("click InviteButton", "InviteDialog", "InviteCloseButton", null) }) {
				w.Run(open.Split('|'));
				Assert.True(Active(dialog), dialog);
				// Every dialog here except the invite dialog is shown over the shadow, and every
				// one of them stops time.
				Assert.Equal(dialog != "InviteDialog", Active("Shadow"));
				Assert.Equal(0f, Time.timeScale);
				// A tap while a dialog is open is not treated as a shot. Only when the coin dialog
				// itself is open is it still active afterwards.
				w.Run("tap 640 600");
				Assert.Equal(dialog == "CoinNotificationDialog", Active("CoinNotificationDialog"));
				if (icon != null) {
					Assert.Equal(icons.Select(i => i == icon), icons.Select(Active));
				}
				w.Run("click " + close, "wait 0.5");
				Assert.False(Active(dialog), dialog);
				Assert.False(Active("Shadow"), dialog);
				Assert.Equal(1f, Time.timeScale);
			}
			// Once all dialogs are closed, a tap with zero coins opens the coin notification
			// again.
			w.Run("tap 640 600");
			Assert.True(Active("CoinNotificationDialog"));
		}
	}

	[Fact]
	public void Job23_LeaderBoardShowsYouSignedOutAndSendsTheScoreSignedIn() {
		using (World w = Open()) {
			// Level id 4 with 40 exp scores 900 + 40 = 940, where 900 is the cumulative exp that
			// Rule_LevelsPastTheList gets for that level.
			ES2.Save(4, "Core.dll?tag=LEVEL_ID_DIR");
			ES2.Save(40, "Core.dll?tag=EXP_DIR");
			w.Restart();
			w.Run("click LeaderBoardButton");
			Assert.Equal(new[] { "YOU", "940" }, new[] { World.Text("Name"), World.Text("Score") });
			Assert.Equal("[f4ea00]100[-]", Label("LoginBonus", "Coin"));
			w.Take();
			// Logging in posts the score and pays the 100 coin login bonus once (300 → 400). A
			// later login after a restart adds nothing.
			w.Run("click FacebookLoginButton");
			Assert.Equal(new[] { "FB: logged in", "FB: POST /me/scores score=940" }, w.Take().Where(l => l.StartsWith("FB")));
			Assert.Equal(new[] { 400, 400 }, new[] { GameController.currentCoin, World.Saved<int>("COIN_DIR") });
			Assert.False(Active("LoginBonus"));
			Assert.Equal("[f4ea00]1000[-]", Label("InviteBonus", "Coin"));
			w.Restart();
			w.Run("click LeaderBoardButton", "click FacebookLoginButton");
			Assert.Equal(400, GameController.currentCoin);
		}
	}

	[Fact]
	public void Job24_RatePromptOnTheThirdLaunchAndNoThanksAsksForFeedback() {
		using (World w = Open()) {
			// The launch from Open is the first and this restart is the second, so no prompt shows
			// yet. The next restart brings the rate prompt.
			w.Restart();
			Assert.Empty(NativeScreen.Lines());
			w.Restart();
			Assert.Equal("Rate This App: Please take a moment to rate this App [0] Rate Now [1] Later [2] No, Thanks", Assert.Single(NativeScreen.Lines()));
			// Answer 2, "No, Thanks", leads to the feedback prompt. Its OK opens the feedback
			// address, and the rate prompt does not come back after that.
			w.Run("answer 2");
			Assert.Equal("Feedback: Please take a moment to give us some feedbacks [0] OK", Assert.Single(NativeScreen.Lines()));
			w.Run("answer 0");
			Assert.Contains("open url: https://fishgame.example/feedback", w.Take());
			w.Restart();
			Assert.Empty(NativeScreen.Lines());
		}
	}

	[Fact]
	public void Rule_RatePromptLaterAsksAgainNextLaunchAndRateNowNeverAgain() {
		using (World w = Open()) {
			w.Restart();
			w.Restart();
			// Answer 1, "Later", brings the prompt back on the next launch. Answer 0, "Rate Now",
			// ends it for good.
			w.Run("answer 1");
			w.Restart();
			Assert.Single(NativeScreen.Lines());
			w.Run("answer 0");
			w.Restart();
			Assert.Empty(NativeScreen.Lines());
		}
	}

	[Fact]
	public void Job25_StartUpServicesRunAndTheBannerShowsWhileADialogFreezesPlay() {
		using (World w = new World()) {
			// The analytics, ads and push services print these lines at start-up, and the banner
			// shows while the wheel dialog is open.
			foreach (string s in new[] { "GoogleAnalytics: tracking started", "Unity Ads: initialized with game id 2222222", "OneSignal: init YOUR_ONESIGNAL_APP_ID",
				"GoogleAnalytics: event Play/ToggleWheelDialog/ToggleWheelDialog", "GoogleMobileAd: banner shown" }) {
				Assert.Contains(s, w.Printed);
			}
			Assert.Equal("US", GameController.gameCTL.countryCode);
			w.Run("click WheelCloseButton", "wait 0.5");
			Assert.Contains("GoogleMobileAd: banner hidden", w.Take());
		}
	}

	[Fact]
	public void Rule_UnityAdsStartsWithTheIPhoneGameIdOnIPhone() {
		using (World w = new World(platform: "IPhonePlayer")) {
			// On the iPhone platform, the ads service starts with a game id of its own.
			Assert.Contains("Unity Ads: initialized with game id 1111111", w.Printed);
		}
	}

	[Fact]
	public void Rule_BannerShowsOverTheLevelUpDialogThatKeepsPlayRunningAndItsVideoPlays() {
		using (World w = Open()) {
			// A saved exp of 100 fills the level 1 bar, so the next launch opens the level-up
			// dialog. That dialog keeps time running and shows the banner.
			ES2.Save(100, "Core.dll?tag=EXP_DIR");
			w.Printed.Clear();
			w.Restart();
			Assert.True(Active("LevelUpDialog"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("GoogleMobileAd: banner shown", w.Printed);
			w.Run("wait 3.1", "click LevelUpVideoButton");
			Assert.Contains("Unity Ads: a video ad plays", w.Take());
		}
	}

	[Fact]
	public void Job26_SpaceKeyFiresFireworksWithTheBombSound() {
		using (World w = Open()) {
			// The Space key plays the bomb sound and fires three fireworks, each within 250 of the
			// origin on both axes.
			w.Run("key Space");
			Assert.Contains("sound: bomb", w.Take());
			List<GameObject> fireworks = Host.SceneObjects.Where(g => g.name.StartsWith("firework")).ToList();
			Assert.Equal(3, fireworks.Count);
			Assert.All(fireworks, f => Assert.True(Math.Abs(f.transform.position.x) <= 250 && Math.Abs(f.transform.position.y) <= 250));
		}
	}

	[Fact]
	public void Job27_LoadingSignShowsWhileBillingWorksAndAndroidMessagesAreNative() {
		using (World w = Open()) {
			List<bool> shown = new List<bool>();
			// The handler records whether the loading sign is active when each billing event is
			// raised, so the test can check it stays on until the billing work is done.
			Action<BillingResult> seen = r => shown.Add(GameController.gameCTL.loadingGO.activeSelf);
			AndroidInAppPurchaseManager.ActionBillingSetupFinished += seen;
			AndroidInAppPurchaseManager.ActionProductPurchased += seen;
			w.Run("click IAPButton", "click BuyButton");
			Assert.Equal(new[] { true, true }, shown);
			Assert.False(GameController.gameCTL.loadingGO.activeSelf);
			// On Android the failed payment is shown as a native message with a single OK.
			Assert.Equal("Transaction Failed: Error code: 1\nError description:The payment was not made [0] OK", Assert.Single(NativeScreen.Lines()));
		}
	}
}
