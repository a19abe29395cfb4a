/*
 * Checks the core game loop through World, a scripted run of the game driven by text commands such
 * as clicks, screen taps and timed waits. The checks cover new and continued saves, fish waves,
 * shooting and catching, special items, level-ups, missions, the shop and the diary. Every test
 * opens its own World in a using block. Game always re-reads the static controller, so it reaches
 * the fresh one after w.Restart. Results are read back from scene labels, from the static fields
 * of GameController and from values saved with ES2 under their tags, which tests compare against
 * the live counters. A few tests call Host.Frame to step one frame at a time, so an effect can be
 * checked before later frames change it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// A property, not a field, so each use reads GameController.gameCTL anew and follows the
	/// controller that a restart puts in place.
	/// </summary>
	static GameController Game { get { return GameController.gameCTL; } }

	/// <summary>A first launch opens the wheel; the player closes it and plays.</summary>
	static World Play(World w) {
		return w.Run("click WheelCloseButton", "wait 0.5", "click PlayButton", "wait 1");
	}

	/// <summary>Lets time pass until a live normal fish (of the given kind) swims on screen.</summary>
	static FishController FishOnScreen(string kind = "ca") {
		// The loop gives up after 900 frames. It steps one frame whenever no fish matches, so a
		// test never waits forever for a wave.
		for (int i = 0; i < 900; i++) {
			// A fish that has a parent is left out, because Caught treats a reparented fish as
			// caught. The bounds keep only fish within 560 of the origin on x and 300 on y.
			FishController f = World.Fish().FirstOrDefault(x => x.isNormalFish && x.name.StartsWith(kind) && x.transform.parent == null
				&& Mathf.Abs(x.transform.position.x) < 560 && Mathf.Abs(x.transform.position.y) < 300);
			if (f != null) {
				return f;
			}
			Host.Frame();
		}
		throw new Xunit.Sdk.XunitException("no fish came on screen");
	}

	/// <summary>
	/// A destroyed fish compares equal to null through Unity's overloaded equality, so both a
	/// removed fish and a reparented one count as caught.
	/// </summary>
	static bool Caught(FishController f) {
		return f == null || f.transform.parent != null;
	}

	/// <summary>
	/// Matches the whole name exactly, so clones have to be asked for with their "(Clone)" suffix.
	/// </summary>
	static List<GameObject> Named(string name) {
		return Host.SceneObjects.Where(g => g.name == name).ToList();
	}

	[Fact]
	public void Job02_NewGameStartsWithTheDefaultsAndSavesThem() {
		using (World w = new World()) {
			// A fresh save shows 300 coins, 8 shells, level "01" and 3 of each of the bomb, bread
			// and lighting items, both on the labels and in the saved ints below.
			Assert.Equal(new[] { "300", "8", "01", "3", "3", "3" }, new[] { "CoinLabel", "ShellLabel", "LevelLabel" }.Select(World.Text)
				.Concat(new[] { Game.bombLabel, Game.breadLabel, Game.lightingLabel }.Select(l => l.text)));
			// The four starting weapons are saved as weapon level 0 with bullet levels 0 to 3.
			// GunButton steps through these four in this order.
			Assert.Equal(new[] { "0_0", "0_1", "0_2", "0_3" }, World.Saved<List<WeaponActiveItem>>("ACTIVE_WEAPON_LIST_DIR").Select(i => i.weaponLevel + "_" + i.bulletLevel));
			Assert.Equal(new[] { 300, 8, 0, 0, 0, 3, 3, 3, 0, 0, 0 }, new[] { "COIN_DIR", "SHELL_DIR", "EXP_DIR", "STRENGTH_DIR", "LEVEL_ID_DIR",
				"BOMB_DIR", "BREAD_DIR", "LIGHTING_DIR", "MISSION_INDEX_DIR", "MISSION_STATUS_DIR", "CURRENT_WEAPON_INDEX_DIR" }.Select(World.Saved<int>));
			Dictionary<string, int> diary = ES2.LoadDictionary<string, int>(LIB.DIARY_DIR);
			// The diary is seeded with the keys ca1 to ca19 in this order, one for each fish kind,
			// and every count starts at zero.
			Assert.Equal(Enumerable.Range(1, 19).Select(i => "ca" + i), diary.Keys);
			Assert.All(diary.Values, v => Assert.Equal(0, v));
			Assert.Same(Game.missionList[0], Game.currentMissionItem);
		}
	}

	[Fact]
	public void Job03_ALaterLaunchContinuesTheSavedGame() {
		using (World w = new World()) {
			// The gun is switched once and then one shot is fired, before the restart reloads
			// everything from the save.
			Play(w).Run("click GunButton", "tap 640 100");
			w.Restart();
			Assert.Equal(1, Game.currentWeaponIndex);
			Assert.Equal("gun0_1", World.Get<UISprite>("Gun").spriteName);
			// Only one shot was fired, yet 2 coins are gone (300 − 2 = 298), so a shot from the
			// second gun costs more than the 1 coin charged by the first gun in Job06.
			Assert.Equal(298, GameController.currentCoin);
			Assert.Equal("298", World.Text("CoinLabel"));
			Assert.Equal(4, Game.listActiveWeapon.Count);
			Assert.Equal(19, Game.fishDiary.Count);
		}
	}

	[Fact]
	public void Job04_HomeMenuPlaysGoesBackAndOpensTheStore() {
		using (World w = new World()) {
			Play(w);
			Assert.False(Game.homeMenuGO.activeSelf);
			Assert.True(ES2.Exists(LIB.BONUS_TIME_COUNTER_DIR));
			// Leaving through pause and home must bring the home menu back fully opaque after the
			// 1.2 s wait.
			w.Run("click PauseButton", "click HomeButton", "wait 1.2");
			Assert.True(Game.homeMenuGO.activeSelf);
			Assert.Equal(1f, Game.homeMenuGO.GetComponent<UIWidget>().alpha);
			int coins = GameController.currentCoin;
			// A tap while the home menu is open must not fire a shot, so the coin count stays the
			// same.
			w.Run("tap 640 600");
			Assert.Equal(coins, GameController.currentCoin);
			w.Run("click RateButton", "click MoreButton");
			Assert.Equal(new[] { "open url: https://fishgame.example/rate/android", "open url: https://fishgame.example/store/android" },
				w.Take().Where(l => l.StartsWith("open url")));
		}
	}

	[Fact]
	public void Rule_RateAndMoreAppOpenTheIPhoneAddressOnIPhone() {
		using (World w = new World(platform: "IPhonePlayer")) {
			// The rate and more-games buttons are clicked on the home menu, without pressing play
			// first.
			w.Run("click WheelCloseButton", "wait 0.5", "click RateButton", "click MoreButton");
			Assert.Equal(new[] { "open url: https://fishgame.example/rate/ios", "open url: https://fishgame.example/store/ios" },
				w.Take().Where(l => l.StartsWith("open url")));
		}
	}

	[Fact]
	public void Job05_FishComeInWavesSwimThroughAndLeave() {
		using (World w = new World()) {
			w.Run("click WheelCloseButton", "wait 0.5");
			Assert.Empty(World.Fish());
			// Unity's serializer leaves a generator's list empty, not null.
			Game.GetComponents<FishLevelGenerator>().Single(g => !g.fishPrefab.GetComponent<FishController>().isNormalFish).fishList = new List<GameObject>();
			// Opening, the 0.5 s close and this wait add up to about 5 s of play time, and by then
			// the first wave of 12 normal fish is out. The special generator was emptied above, so
			// only normal fish come in this wave.
			w.Run("wait 4.5");
			List<FishController> wave = World.Fish();
			Assert.Equal(12, wave.Count);
			Vector3[] spawns = Game.generateFishPositionList.Select(p => p.transform.position).ToArray();
			// Each fish still has to be within 100 units of one of the controller's spawn points.
			Assert.All(wave, f => Assert.Contains(spawns, s => Vector3.Distance(s, f.transform.position) < 100));
			w.Run("wait 5");
			Assert.Equal(12, World.Fish().Count);
			Assert.All(wave, f => Assert.True(f.GetComponent<Rigidbody2D>().velocity.magnitude > 0));
			// About 30 s after the wave came in, every fish of it has been destroyed, and a single
			// special fish is out beside a new normal wave.
			w.Run("wait 21");
			Assert.All(wave, f => Assert.True(f == null));
			FishController special = World.Fish().Single(f => !f.isNormalFish);
			Assert.Contains(World.Fish(), f => f.isNormalFish);
			// The special fish has left within another 20 s, and no other special fish has taken
			// its place.
			w.Run("wait 20");
			Assert.True(special == null);
			Assert.DoesNotContain(World.Fish(), f => !f.isNormalFish);
		}
	}

	[Fact]
	public void Rule_ASpecialFishPaysItsCoinsOnceAndIsGone() {
		using (World w = new World()) {
			Play(w).Run("wait 33");
			FishController special = World.Fish().Single(f => !f.isNormalFish);
			int coins = GameController.currentCoin;
			// The test waited 33 s so that the special fish is present. The shot here costs 1
			// coin.
			w.TapAt(special.transform.position);
			Host.Frame();
			Assert.True(special == null);
			// Reading gainCoin still works after the fish is destroyed, because only Unity's
			// overloaded equality reports it as null while the managed fields stay readable.
			Assert.Equal(coins - 1 + special.gainCoin, GameController.currentCoin);
		}
	}

	[Fact]
	public void Job06_ShotsCostCoinsAndACaughtFishPaysAndIsLogged() {
		using (World w = new World()) {
			Play(w);
			FishController fish = FishOnScreen();
			// The kind is the part of the name before the first '-', for example "ca3" from
			// "ca3-fish(Clone)", and it is the diary key.
			string kind = fish.name.Split('-')[0];
			int coins = GameController.currentCoin, shots = 0;
			w.TapAt(fish.transform.position);
			shots++;
			Assert.Equal(coins - 1, GameController.currentCoin);
			// A net from the first gun deals 30 damage.
			Assert.Equal(30, Named("net0(Clone)").Single().GetComponent<SpideController>().damage);
			while (!Caught(fish) && shots < 60) {
				// A fish starts with 100 hp, so it goes 100, 70, 40, 10 and is caught on the
				// fourth hit, and each step keeps 100 − hp a multiple of 30. The loop stops after
				// 60 shots.
				Assert.Equal(0, (100 - fish.hp) % 30);
				w.TapAt(fish.transform.position);
				shots++;
			}
			Host.Frame();
			Assert.True(Caught(fish));
			// Nets may catch other fish of the same kind as well, so up to 3 catches of this kind
			// are allowed.
			Assert.InRange(Game.fishDiary[kind], 1, 3);
			List<FishController> kinds = Game.levelList[0].fishList.Select(i => i.fishPrefab.GetComponent<FishController>()).Where(f => f.isNormalFish).ToList();
			// paid adds up, over every normal kind of level 0, its diary count times the gain
			// chosen by the lambda. This gives the total reward for all catches, the target fish
			// and any by-catch alike.
			Func<Func<FishController, int>, int> paid = gain => kinds.Sum(f => Game.fishDiary[f.name.Split('-')[0]] * gain(f));
			// Coins end up as the starting coins, minus one coin per shot, plus the coins from all
			// catches.
			Assert.Equal(coins - shots + paid(f => f.gainCoin), GameController.currentCoin);
			Assert.Equal(paid(f => f.gainExp), GameController.currentExp);
			Assert.Equal(paid(f => f.gainStrength), GameController.currentStrength);
			Assert.Equal(GameController.currentCoin, World.Saved<int>("COIN_DIR"));
			Assert.Equal(Game.fishDiary[kind], ES2.LoadDictionary<string, int>(LIB.DIARY_DIR)[kind]);
			// The floating "+gain" label has to hang under the weapon UI root, not under the fish.
			Assert.Contains(Named("FloatingCoinLabel(Clone)"), l => l.GetComponent<UILabel>().text == "+" + fish.gainCoin && l.transform.parent == WeaponController.uiRoot.transform);
			Assert.NotEmpty(Named("FloatingCoinIcon(Clone)"));

			// With zero coins, a tap opens the coin notification dialog instead of firing a shot.
			GameController.currentCoin = 0;
			w.Run("tap 640 100");
			Assert.True(Game.coinNotificationDialogGO.activeSelf);
			Assert.Equal(0, GameController.currentCoin);
		}
	}

	[Fact]
	public void Rule_TheKillRateDecidesWhetherANetHurts() {
		using (World w = new World()) {
			Play(w);
			FishController fish = FishOnScreen();
			// A kill rate of 0 makes a net hit do no damage, and a rate of 1 makes it do the full
			// 30 (100 → 70).
			Game.killFishRate = 0;
			w.TapAt(fish.transform.position);
			Host.Frame();
			Assert.Equal(100, fish.hp);
			Game.killFishRate = 1;
			w.TapAt(fish.transform.position);
			Host.Frame();
			Assert.Equal(70, fish.hp);
		}
	}

	[Fact]
	public void Job07_TheGunButtonCyclesOwnedGunsAndTheShopUnlocksForShells() {
		using (World w = new World()) {
			// The first click moves to gun index 1. The three further clicks below wrap back to
			// index 0, since four weapons are owned.
			Play(w).Run("click GunButton");
			Assert.Equal("gun0_1", World.Get<UISprite>("Gun").spriteName);
			Assert.Equal(1, World.Saved<int>("CURRENT_WEAPON_INDEX_DIR"));
			w.Run("click GunButton", "click GunButton", "click GunButton");
			Assert.Equal("gun0_0", World.Get<UISprite>("Gun").spriteName);
			w.Run("click ShopButton", "click WeaponTab1Button");
			// On weapon tab 1 the cell "0_0" shows its Status marker, which means the gun is
			// already owned.
			Assert.True(World.Find("0_0").transform.FindChild("Price").FindChild("Status").gameObject.activeSelf);
			// Unlocking costs more than the 8 shells owned, so the shop closes and the shell
			// notification opens, with the shells left as they were.
			w.Run("click Unlock1_0", "wait 0.5");
			Assert.False(Game.shopDialogGO.activeSelf);
			Assert.True(Game.shellNotificationDialogGO.activeSelf);
			Assert.Equal(8, GameController.currentShell);
			GameController.currentShell = 100;
			w.Run("click ShellNotificationCloseButton", "wait 0.5", "click ShopButton", "click Unlock1_0");
			// The unlock takes 50 shells (100 → 50). It also adds weapon 1, bullet 0 to the saved
			// list and hides its Unlock button.
			Assert.Equal(50, GameController.currentShell);
			Assert.Contains(World.Saved<List<WeaponActiveItem>>("ACTIVE_WEAPON_LIST_DIR"), i => i.weaponLevel == 1 && i.bulletLevel == 0);
			Assert.False(World.Find("Unlock1_0").activeSelf);
		}
	}

	[Fact]
	public void Job08_AFullStrengthBarArmsTheSpecialShot() {
		using (World w = new World()) {
			Play(w);
			// Setting strength to its total arms the special shot on the next frame, with the
			// up-level sound and the particle.
			GameController.currentStrength = GameController.totalStrength;
			Host.Frame();
			Assert.True(GameController.isActiveSpecialWeapon);
			Assert.Contains("sound: upLevel", w.Take());
			Assert.True(WeaponController.weaponCTL.specialWeaponParticle.activeSelf);
			FishController fish = FishOnScreen();
			int coins = GameController.currentCoin;
			w.TapAt(fish.transform.position);
			Host.Frame();
			Assert.True(Caught(fish));
			Assert.Contains("sound: specialBullet", w.Take());
			Assert.False(GameController.isActiveSpecialWeapon);
			Assert.False(WeaponController.weaponCTL.specialWeaponParticle.activeSelf);
			// The special shot uses up the bar, lowers the strength below the total and saves the
			// new value.
			Assert.True(GameController.currentStrength < GameController.totalStrength);
			Assert.True(GameController.currentCoin > coins);
			Assert.Equal(GameController.currentStrength, World.Saved<int>("STRENGTH_DIR"));
		}
	}

	[Fact]
	public void Job09_BombBreadAndLightingDropAtTheNextTap() {
		using (World w = new World()) {
			// A bomb is armed by the button, then dropped at the next tap on the fish. It catches
			// the fish and the bomb count goes from 3 to 2.
			Play(w).Run("click BombButton");
			FishController fish = FishOnScreen();
			int coins = GameController.currentCoin;
			w.TapAt(fish.transform.position);
			Host.Frame();
			Assert.True(Caught(fish));
			Assert.True(GameController.currentCoin > coins);
			Assert.Equal("2", Game.bombLabel.text);
			Assert.Equal(2, World.Saved<int>("BOMB_DIR"));

			// Bread stops the fish from moving and clears itself after about 4 s; the 4.2 s wait
			// covers that time.
			w.Run("click BreadButton");
			fish = FishOnScreen();
			w.TapAt(fish.transform.position);
			Host.Frame();
			Assert.True(fish.isBreadEffect);
			Assert.False(fish.GetComponent<UnitySteer2D.Behaviors.AutonomousVehicle2D>().CanMove);
			w.Run("wait 4.2");
			Assert.False(fish.isBreadEffect);
			Assert.True(fish.GetComponent<UnitySteer2D.Behaviors.AutonomousVehicle2D>().CanMove);
			Assert.Equal(2, World.Saved<int>("BREAD_DIR"));

			// Lighting attaches an effect to the fish that points back at it and stops it the same
			// way, and it plays the lighting sound.
			w.Run("click LightingButton");
			fish = FishOnScreen();
			w.TapAt(fish.transform.position);
			Assert.False(fish.GetComponent<UnitySteer2D.Behaviors.AutonomousVehicle2D>().CanMove);
			Assert.Same(fish, fish.transform.FindChild("LightingEffect(Clone)").GetComponent<LightingEffectController>().fishController);
			w.Run("wait 4.2");
			Assert.True(fish.GetComponent<UnitySteer2D.Behaviors.AutonomousVehicle2D>().CanMove);
			Assert.Equal(2, World.Saved<int>("LIGHTING_DIR"));
			Assert.Contains("sound: lighting", w.Take());

			// With none of an item left, its button opens the special notification. Only the
			// matching icon is shown there, here the food one, second in the order bomb, food,
			// lighting.
			GameController.breadAmount = 0;
			w.Run("click BreadButton");
			Assert.True(Game.specialNotificationDialogGO.activeSelf);
			Assert.Equal(new[] { false, true, false }, new[] { Game.bombGO, Game.foodGO, Game.lightingGO }.Select(g => g.activeSelf));
			w.Run("click SpecialCloseButton", "wait 0.5");
			Assert.False(Game.specialNotificationDialogGO.activeSelf);
		}
	}

	[Fact]
	public void Job10_FullExpLevelsUpAndTheNewLevelIsSavedWhole() {
		using (World w = new World()) {
			Play(w);
			// Filling the exp bar raises level id 0 to 1. The dialog shows the reward just earned
			// (+500 coins, +2 shells, 100 exp) and the next one (+575, +3).
			GameController.currentExp = GameController.totalExp;
			Host.Frame();
			GameObject dialog = Game.levelupDialogGO;
			Assert.True(dialog.activeSelf);
			Assert.Equal(new[] { "1", "+500", "+2", "100", "+575", "+3" }, new[] { "Level", "Coin", "Shell", "Exp", "NextCoin", "NextShell" }
				.Select(n => dialog.transform.FindChild(n).GetComponent<UILabel>().text));
			Assert.Equal("02", World.Text("LevelLabel"));
			Assert.Single(Named("background2(Clone)"));
			// The level-up adds the level 2 background and three firework objects.
			Assert.Equal(3, Host.SceneObjects.Count(g => g.name.StartsWith("firework")));
			// The close button's collider stays off for about 3 s. Once it is on again, closing at
			// level 2 must not show an interstitial.
			Assert.False(World.Find("LevelUpCloseButton").GetComponent<BoxCollider>().enabled);
			Assert.Equal(string.Empty, Program.Run("wait 3.1"));
			Assert.True(World.Find("LevelUpCloseButton").GetComponent<BoxCollider>().enabled);
			w.Run("click LevelUpCloseButton", "wait 0.5");
			Assert.False(dialog.activeSelf);
			Assert.DoesNotContain(w.Take(), l => l.Contains("interstitial shown"));
			w.Restart();
			Assert.Equal(1, Game.levelID);
			Assert.Equal(0, GameController.currentExp);
			// Both rewards were saved with the level: 300 + 500 = 800 coins and 8 + 2 = 10 shells,
			// with exp reset to 0.
			Assert.Equal(800, GameController.currentCoin);
			Assert.Equal(10, GameController.currentShell);
		}
	}

	[Fact]
	public void Rule_LevelsPastTheListKeepTheLastDataButTheirOwnNumberAndAdsFromLevelFive() {
		using (World w = new World()) {
			Play(w);
			// With level id 3 past the end of the level list, the level-up goes to id 4, which
			// shows as "05". It keeps the last entry's data: 300 total exp and 500 + 500 × 0.6 =
			// 800 coins.
			Game.levelID = 3;
			GameController.currentExp = GameController.totalExp;
			Host.Frame();
			Assert.Equal("05", World.Text("LevelLabel"));
			Assert.Equal(300, GameController.totalExp);
			Assert.Equal(500 + (int)(500f * 0.6f), Game.gainCoinByLevel);
			// The cumulative exp is 100 + 200 + 300 for the listed levels, plus 300 again for the
			// level beyond them, which makes 900.
			Assert.Equal(100 + 200 + 300 + 300, Game.getCurrentTotalEXP());
			w.Run("wait 3.1", "click LevelUpCloseButton");
			// From this level on, closing the level-up dialog shows an interstitial.
			Assert.Contains(w.Take(), l => l.Contains("interstitial shown"));
		}
	}

	[Fact]
	public void Job11_CatchingMissionFishCompletesTheMission() {
		using (World w = new World()) {
			Play(w).Run("click MissionButton");
			// The first mission asks for 3 fish, and its reward is 100 coins and 2 shells.
			Assert.Equal(new[] { "3", "0/3", "100", "2" }, new[] { "Amount", "Progress", "Coin", "Shell" }
				.Select(n => Game.missionDialogGO.transform.FindChild(n).GetComponent<UILabel>().text));
			w.Run("click MissionCloseButton", "wait 0.5", "click BombButton");
			// The prefix "ca1-" is used because "ca1" alone would also match ca10 to ca19.
			FishController fish = FishOnScreen("ca1-");
			w.TapAt(fish.transform.position);
			Host.Frame();
			// The bomb catches three ca1 fish, which completes the mission. The index moves on to
			// 1, progress resets, and the shells go 8 + 2 = 10.
			Assert.Equal(3, Game.fishDiary["ca1"]);
			Assert.Equal(1, Game.missionIndex);
			Assert.Equal(0, Game.accomplishAmount);
			Assert.Equal(10, GameController.currentShell);
			Assert.Equal("+100", Game.notificationGO.GetComponent<MissionNotification>().coinLabel.text);
			Assert.True(Game.notificationGO.activeSelf);
			// The mission notification hides itself within the 7 s wait.
			w.Run("wait 7");
			Assert.False(Game.notificationGO.activeSelf);
			Assert.Equal(1, World.Saved<int>("MISSION_INDEX_DIR"));
		}
	}

	[Fact]
	public void Rule_MissionProgressIsSavedAndPastTheLastMissionARandomOneFollows() {
		using (World w = new World()) {
			// KillFish is called directly. The ca2 kill does not count for the first mission, and
			// the ca1 kill saves a progress of 1.
			Game.KillFish("ca2-fish(Clone)");
			Game.KillFish("ca1-fish(Clone)");
			Assert.Equal(1, World.Saved<int>("MISSION_STATUS_DIR"));
			Game.missionIndex = 2;
			Game.currentMissionItem = Game.missionList[2];
			// Five ca3 kills are enough to complete mission 2, the last one. The next mission is
			// then picked at random from indexes 0 to 2, and progress starts again at 0.
			for (int i = 0; i < 5; i++) {
				Game.KillFish("ca3-fish(Clone)");
			}
			Assert.InRange(Game.missionIndex, 0, 2);
			Assert.Equal(0, Game.accomplishAmount);
		}
	}

	[Fact]
	public void Job12_LevelDetailShowsScoreProgressAndLockedFish() {
		using (World w = new World()) {
			// The exp is set before the dialog opens, so the total score and progress read 40 and
			// 40/100 at level 1.
			GameController.currentExp = 40;
			w.Run("click WheelCloseButton", "wait 0.5", "click LevelBar", "wait 0.2");
			GameObject d = Game.levelDetailDialog;
			Assert.Equal(new[] { "40", "1", "40/100" }, new[] { "TotalScore", "Level", "Progress" }.Select(n => d.transform.FindChild(n).GetComponent<UILabel>().text));
			Transform grid = World.Find("FishGrid").transform;
			Assert.Equal(19, grid.childCount);
			// The first fish kind is unlocked, so its LockLevel is hidden. Cells 4 and 8 show the
			// levels that unlock them, 2 and 3.
			Func<int, UILabel> lockOf = i => grid.GetChild(i).FindChild("LockLevel").GetComponent<UILabel>();
			Assert.False(lockOf(0).gameObject.activeSelf);
			Assert.Equal("2", lockOf(4).text);
			Assert.Equal("3", lockOf(8).text);
			Assert.Equal("+10", grid.GetChild(0).FindChild("Coin").GetComponent<UILabel>().text);
			// Opening the dialog again must not add cells, and it puts the first cell back at x 0.
			w.Run("click LevelDetailCloseButton", "wait 0.5", "click LevelBar", "wait 0.2");
			Assert.Equal(19, grid.childCount);
			Assert.Equal(0f, grid.GetChild(0).localPosition.x);
		}
	}

	[Fact]
	public void Job13_DiaryShowsHowManyOfEachFishWereCaught() {
		using (World w = new World()) {
			// Logging one ca7 before opening the diary shows up as 1 in Cell7, while Cell19 stays
			// at 0.
			Game.LogFishDiary("ca7");
			w.Run("click WheelCloseButton", "wait 0.5", "click DiaryButton");
			Transform diary = Game.diaryDialogGO.transform;
			Assert.Equal("ca7", diary.FindChild("Cell7").GetComponent<UISprite>().spriteName);
			Assert.Equal("1", diary.FindChild("Cell7").FindChild("Amount").GetComponent<UILabel>().text);
			Assert.Equal("0", diary.FindChild("Cell19").FindChild("Amount").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void Job14_ShopSellsItemsForShellsUntilTheyRunShort() {
		using (World w = new World()) {
			w.Run("click WheelCloseButton", "wait 0.5", "click ShopButton", "click ItemTabButton");
			Assert.False(World.Find("GunTab").activeSelf);
			Assert.Equal("8", World.Text("ShellAmount"));
			w.Run("click BombItemButton");
			Assert.True(World.Find("BombInfo").activeSelf);
			Assert.Equal("2", World.Find("BombItemButton").transform.FindChild("Price").GetComponent<UILabel>().text);
			// Of the 8 shells, the bomb costs 2 and the coin item 5, which leaves 1. In return the
			// bombs go from 3 to 4 and the coins from 300 to 600.
			w.Run("click ShopBuyButton", "click CoinItemButton", "click ShopBuyButton");
			Assert.Equal(new[] { 1, 4, 600 }, new[] { GameController.currentShell, GameController.bombAmount, GameController.currentCoin });
			Assert.Equal(new[] { 1, 4, 600 }, new[] { "SHELL_DIR", "BOMB_DIR", "COIN_DIR" }.Select(World.Saved<int>));
			Assert.Equal("4", Game.bombLabel.text);
			// The coin item is bought again with only 1 shell left. This fails with the fail
			// sound, and the shell notification replaces the shop.
			w.Run("click ShopBuyButton", "wait 0.5");
			Assert.False(Game.shopDialogGO.activeSelf);
			Assert.True(Game.shellNotificationDialogGO.activeSelf);
			Assert.Equal(600, GameController.currentCoin);
			Assert.Contains("sound: fail", w.Take());
		}
	}

	[Fact]
	public void Rule_LibFormatsDurationsAndClockTimes() {
		// 3725 s is 1 h 2 min 5 s. At 360009 s the hours are not wrapped at 24 and run to three
		// digits.
		Assert.Equal("01H:02M:05S", LIB.formatTimeSecond(3725));
		Assert.Equal("100H:00M:09S", LIB.formatTimeSecond(360009));
		string clock = LIB.getTimeFromSecond(90);
		DateTime expected = DateTime.Now.AddSeconds(90);
		Assert.Matches(@"^\d\d:\d\d:\d\d$", clock);
		// getTimeFromSecond gives the wall-clock time 90 s from now. It is checked by parsing it
		// with today's date and allowing up to 3 s of drift.
		Assert.True(Math.Abs((DateTime.Parse(expected.ToString("yyyy-MM-dd ") + clock) - expected).TotalSeconds) < 3);
	}
}
