// The Logo and MainPlay scenes and their prefabs, built in code as the editor's scenes hold them.
using System.Collections.Generic;
using System.Linq;
using AnimationOrTween;
using UnityEngine;
using UnityEngine.Events;
using UnitySteer2D.Behaviors;

public static class Scenes {
	const string Site = "https://fishgame.example/";

	/// <summary>
	/// Each scene name is bound to the builder that creates its objects when Host loads it.
	/// </summary>
	public static void Register() {
		Host.RegisterScene("Logo", BuildLogo);
		Host.RegisterScene("MainPlay", BuildMainPlay);
	}

	public static void Start() {
		Host.Reset();
		Register();
		Host.LoadScene("Logo");
		// At most 900 frames run; if MainPlay never comes up the loop just ends and the
		// half-second wait still follows.
		for (int i = 0; i < 900 && !MainPlayUp(); i++) {
			Host.Frame();
		}
		Host.Wait(0.5f);
	}

	static bool MainPlayUp() {
		// gameCTL is static, so it must also be among the current scene's objects; a controller
		// that is set but not in that list does not count.
		return Host.CurrentScene == "MainPlay" && GameController.gameCTL != null && Host.SceneObjects.Contains(GameController.gameCTL.gameObject);
	}

	#region Helpers
	static GameObject GO(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// With worldPositionStays false, the position set next is an offset from the parent.
			go.transform.SetParent(parent.transform, false);
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) {
			go.tag = tag;
		}
		// Switching a parent off here leaves children created under it later active themselves but
		// not active in hierarchy, which is what ScreenText filters on.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	static UILabel Label(string name, GameObject parent, string text = "", bool active = true) {
		UILabel label = Add<UILabel>(GO(name, parent, active: active));
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent, string sprite, int w = 0, int h = 0, bool active = true) {
		UISprite s = Add<UISprite>(GO(name, parent, active: active));
		s.spriteName = sprite;
		s.width = w;
		s.height = h;
		return s;
	}

	static EventDelegate D(MonoBehaviour target, string method) { return new EventDelegate(target, method); }

	static GameObject Button(string name, GameObject parent, params EventDelegate[] onClick) {
		// The sprite name is the lower-cased object name, so "BombButton" uses "bombbutton"; the
		// BoxCollider lets NGUI hit the button, and onClick delegates run in the order given.
		GameObject go = Sprite(name, parent, name.ToLowerInvariant()).gameObject;
		Add<BoxCollider>(go);
		Add<UIButton>(go).onClick.AddRange(onClick);
		return go;
	}

	static T Tween<T>(GameObject go, float duration, bool enabled, params EventDelegate[] onFinished) where T : UITweener {
		T tween = Add<T>(go);
		tween.duration = duration;
		// A tween built disabled does not advance until something enables or plays it; its
		// onFinished delegates run when it ends.
		tween.enabled = enabled;
		tween.onFinished.AddRange(onFinished);
		return tween;
	}

	// A popup of GameController: inactive, scaled in by its UIPlayTween, closed by its Toggle method.
	static GameObject Dialog(string name, GameObject parent, string closeName, MonoBehaviour gc, string toggle, params string[] args) {
		// Every dialog is an 800 by 560 popup that starts inactive; DisableAfterReverse switches
		// it off again once its tweens have played back.
		GameObject go = Sprite(name, parent, "popup", 800, 560, false).gameObject;
		Add<UIPlayTween>(go).disableWhenFinished = DisableCondition.DisableAfterReverse;
		// The scale tween starts disabled and grows from half size; the close button calls the
		// given Toggle method on gc with args.
		Tween<TweenScale>(go, 0.3f, false).from = new Vector3(0.5f, 0.5f, 1);
		Button(closeName, go, new EventDelegate(gc, toggle, args));
		return go;
	}

	/// <summary>
	/// A radius of 0 adds no collider, as for the fireworks; the script types are added in order
	/// and Host.Prefab's result is returned.
	/// </summary>
	static GameObject Shot(string name, string tag, float radius, params System.Type[] scripts) {
		GameObject go = GO(name, tag: tag);
		Add<SpriteRenderer>(go);
		if (radius > 0) {
			Add<CircleCollider2D>(go).radius = radius;
		}
		foreach (System.Type t in scripts) {
			go.AddComponent(t);
		}
		return Host.Prefab(go);
	}

	static GameObject Fish(string name, int exp, int coin, int strength, bool normal, GameObject label, GameObject icon, GameObject lighting) {
		GameObject f = GO(name, tag: LIB.FISH_TAG);
		FishController fc = Add<FishController>(f);
		// All fish start with hp 100; only exp, coin, strength and the normal flag differ between
		// them.
		fc.hp = 100;
		fc.gainExp = exp;
		fc.gainCoin = coin;
		fc.gainStrength = strength;
		fc.isNormalFish = normal;
		fc.coinLabelGO = label;
		fc.coinIconPrefab = icon;
		fc.lightingPrefab = lighting;
		Add<Rigidbody2D>(f);
		Add<AutonomousVehicle2D>(f).speed = 80;
		// The 40-unit hit circle sits on the "normal" child, which carries the fish tag too; the
		// shadow child gets neither tag nor collider.
		GameObject body = GO("normal", f, tag: LIB.FISH_TAG);
		Add<SpriteRenderer>(body);
		Add<Animator>(body);
		Add<NormalFishSpriteController>(body);
		Add<CircleCollider2D>(body).radius = 40;
		GameObject shadow = GO("shadow", f);
		Add<SpriteRenderer>(shadow);
		Add<Animator>(shadow);
		return Host.Prefab(f);
	}

	/// <summary>
	/// Unless given, a wave is three fish with repeatTime 5.
	/// </summary>
	static FishItem Wave(GameObject prefab, int amount = 3, float repeat = 5) {
		return new FishItem { fishPrefab = prefab, amountOfFish = amount, repeatTime = repeat };
	}

	/// <summary>
	/// fish is turned into an array here, so the Take, Skip and Append chains passed in are run
	/// once, at build time.
	/// </summary>
	static LevelItem Level(int exp, int shell, int coin, int strength, float rate, float kill, int shortCoin, int longCoin, GameObject bg, IEnumerable<FishItem> fish) {
		return new LevelItem { expAmount = exp, gainShell = shell, gainCoin = coin, strengthAmount = strength, strengthRate = rate, killFishRate = kill,
			gainCoinAfterShortTime = shortCoin, gainCoinAfterLongTime = longCoin, background = bg, fishList = fish.ToArray() };
	}

	static MissionItem Mission(GameObject fish, int amount, int coin, int shell) {
		return new MissionItem { fishPrefab = fish, amountOfFish = amount, gainCoin = coin, gainShell = shell };
	}

	/// <summary>
	/// Each name becomes its own new AudioClip, in the order given.
	/// </summary>
	static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip(n)).ToArray(); }
	#endregion

	#region Logo
	static void BuildLogo() {
		LogoController logo = Add<LogoController>(GO("LogoController"));
		GameObject root = GO("UI Root", tag: LIB.UI_ROOT_TAG);
		// FromPoint and ToPoint sit at y -400 and -200 under the UI root and are handed to
		// LogoController.
		logo.fromPoint = GO("FromPoint", root, 0, -400);
		logo.toPoint = GO("ToPoint", root, 0, -200);
		// The title starts inactive; only the logo image's tweens are enabled from the start.
		UILabel text = Label("TextLogo", root, "FISH SHOOTER", false);
		logo.textLogo = text.gameObject;
		Tween<TweenPosition>(logo.textLogo, 1, true, D(logo, "StartGame"));
		GameObject image = Sprite("Logo", root, "logo", 512, 256).gameObject;
		// The logo fades from 0 to 1, its end calls StartTextTween, and the title's position tween
		// calls StartGame when it finishes.
		TweenAlpha alpha = Tween<TweenAlpha>(image, 1, true, D(logo, "StartTextTween"));
		alpha.from = 0;
		alpha.to = 1;
	}
	#endregion

	#region MainPlay
	static void BuildMainPlay() {
		GameObject gcGO = GO("GameController");
		GameController gc = Add<GameController>(gcGO);
		// FireworkManager shares the GameController's object.
		FireworkManager fireworks = Add<FireworkManager>(gcGO);

		// Prefabs
		GameObject coinLabel = GO("FloatingCoinLabel");
		CoinLabelController clc = Add<CoinLabelController>(coinLabel);
		clc.uiLabel = Add<UILabel>(coinLabel);
		// Each floating label and icon ends its one-second position tween by calling its own
		// controller's Destroy method.
		Tween<TweenPosition>(coinLabel, 1, true, D(clc, "DestroyLabel"));
		Host.Prefab(coinLabel);
		GameObject coinIcon = GO("FloatingCoinIcon");
		Add<UISprite>(coinIcon).spriteName = "coin";
		Tween<TweenPosition>(coinIcon, 1, true, D(Add<CoinIconController>(coinIcon), "DestroyIcon"));
		Host.Prefab(coinIcon);
		GameObject lighting = GO("LightingEffect");
		Add<SpriteRenderer>(lighting);
		Add<LightingEffectController>(lighting);
		Host.Prefab(lighting);
		// Fish i gets exp and strength 10 + 5(i-1) and coin 10 up to i = 11, then 10 + 5(i-11):
		// ca1 gives 10/10/10, ca12 gives 65 exp and 15 coins, ca19 gives 100 exp and 50 coins.
		GameObject[] fish = Enumerable.Range(1, 19).Select(i => Fish("ca" + i + "-fish", 10 + 5 * (i - 1), i <= 11 ? 10 : 10 + 5 * (i - 11),
			10 + 5 * (i - 1), true, coinLabel, coinIcon, lighting)).ToArray();
		// The special fish gives 100 coins and no exp or strength, and is marked as not normal.
		GameObject special = Fish("special-fish", 0, 100, 0, false, coinLabel, coinIcon, lighting);
		GameObject[] backgrounds = Enumerable.Range(1, 3).Select(i => {
			GameObject bg = GO("background" + i, tag: LIB.BACKGROUND_TAG);
			Add<SpriteRenderer>(bg);
			return Host.Prefab(bg);
		}).ToArray();
		// Fireworks are untagged with no collider, since Shot gets radius 0.
		fireworks.fireworkObject = Enumerable.Range(1, 3).Select(i => Shot("firework" + i, "Untagged", 0)).ToArray();
		fireworks.padding = 250;
		// Nets net0 to net3 get the spide tag, a 60 radius and a SpideController; bullet level b
		// uses nets[b].
		GameObject[] nets = Enumerable.Range(0, 4).Select(i => Shot("net" + i, LIB.SPIDE_TAG, 60, typeof(SpideController))).ToArray();

		// Game data
		gc.iosGameId = "1111111";
		gc.androidGameId = "2222222";
		gc.android_URL = Site + "rate/android";
		gc.iOS_URL = Site + "rate/ios";
		gc.android_Store_URl = Site + "store/android";
		gc.iOS_Store_URL = Site + "store/ios";
		gc.shareGameURL = Site + "share";
		// Level 1 spawns ca1 to ca4 three at a time every 5 plus one special fish every 30; level
		// 2 uses ca1 to ca8; level 3 skips four and uses ca5 to ca19, fifteen waves.
		gc.levelList = new LevelItem[] {
			Level(100, 2, 500, 100, 1.0f, 0.5f, 10, 500, backgrounds[0], fish.Take(4).Select(f => Wave(f)).Append(Wave(special, 1, 30))),
			Level(200, 3, 600, 150, 1.2f, 0.45f, 15, 600, backgrounds[1], fish.Take(8).Select(f => Wave(f))),
			Level(300, 4, 700, 200, 1.4f, 0.4f, 20, 700, backgrounds[2], fish.Skip(4).Select(f => Wave(f))),
		};
		// Missions target ca1, ca2 and ca3 in turn.
		gc.missionList = new MissionItem[] { Mission(fish[0], 3, 100, 2), Mission(fish[1], 5, 150, 3), Mission(fish[2], 5, 200, 4) };

		// Weapon, sound, services
		GameObject weaponGO = GO("WeaponController");
		WeaponController wc = Add<WeaponController>(weaponGO);
		wc.baseSprite = Sprite("BaseSprite", weaponGO, "coin", 40, 40);
		// Two weapons of four bullets each: damage is 30 + 10b + 40w and coin 1 + b + 4w, so
		// weapon 0 bullet 0 is 30 and 1, weapon 1 bullet 3 is 100 and 8, and its sprite is
		// "gun1_3".
		wc.weaponList = Enumerable.Range(0, 2).Select(w => new WeaponItem { bulletList = Enumerable.Range(0, 4).Select(b => new BulletItem {
			bulletPrefabs = nets[b], gunSpriteName = "gun" + w + "_" + b, damage = 30 + 10 * b + 40 * w, coin = 1 + b + 4 * w }).ToArray() }).ToArray();
		wc.specialWeaponParticle = GO("SpecialWeaponParticle", weaponGO, 0, -300, active: false);
		// The special bullet, bomb and bread shots carry their own tags with radii 200, 150 and
		// 150; only bread gets a script.
		wc.specialBulletPrefab = Shot("specialBullet", LIB.SPECIAL_WEAPON_TAG, 200);
		wc.bombPrefab = Shot("bomb", LIB.BOMB_RANGE_TAG, 150);
		wc.breadPrefab = Shot("bread", LIB.BREAD_EFFECT_TAG, 150, typeof(BreadEffectController));
		wc.lightingRange = 200;
		wc.bulletLifeTime = 0.5f;

		GameObject soundGO = GO("SoundController");
		Add<AudioSource>(soundGO);
		SoundController sc = Add<SoundController>(soundGO);
		sc.bgSoundList = Clips("bg1", "bg2", "bg3");
		sc.deadSoundList = Clips("dead1", "dead2");
		// The array order maps to the field assignments below by index, so reordering the names
		// changes which clip each field gets.
		AudioClip[] one = Clips("buttonClick", "bomb", "bread", "bulletHit", "fail", "lighting", "pay", "pickCoin", "upLevel", "fireBullet",
			"specialBullet", "hitBigFish", "deadBigFish");
		sc.buttonClick = one[0]; sc.bombSound = one[1]; sc.breadSound = one[2]; sc.bulletHit = one[3]; sc.failSound = one[4]; sc.lightingSound = one[5];
		sc.paySound = one[6]; sc.pickCoin = one[7]; sc.upLevel = one[8]; sc.fireBullet = one[9]; sc.specialBullet = one[10]; sc.hitBigFish = one[11];
		sc.deadBigFish = one[12];
		Add<PushNotification>(GO("PushNotification"));

		// The Area box is 1400 by 800 around the origin, so the spawn points at 760 and 460 lie 60
		// beyond each edge.
		gc.generateFishPositionList = new GameObject[] { GO("SpawnLeft", null, -760, 0), GO("SpawnRight", null, 760, 0), GO("SpawnTop", null, 0, 460), GO("SpawnBottom", null, 0, -460) };
		Add<BoxCollider2D>(GO("Area", tag: LIB.OUT_OF_AREA_TAG)).size = new Vector2(1400, 800);

		// HUD
		GameObject ui = GO("UI Root", tag: LIB.UI_ROOT_TAG);
		GO("CoinArea", ui, -560, 320, LIB.COIN_AREA_TAG);
		GameObject hud = GO("HUD", ui);
		gc.coinLabel = Label("CoinLabel", hud);
		gc.shellLabel = Label("ShellLabel", hud);
		gc.levelLabel = Label("LevelLabel", hud);
		gc.strengthProgress = Sprite("StrengthBar", hud, "strength", 300, 20);
		GameObject levelBar = Button("LevelBar", hud, D(gc, "ToggleLevelDetailDialog"));
		gc.levelSpriteProgress = levelBar.GetComponent<UISprite>();
		// The gun button also gets the plus-weapon tag besides calling ChangeWeapon.
		Button("GunButton", hud, D(wc, "ChangeWeapon")).tag = LIB.PLUS_WEAPON_BUTTON_TAG;
		wc.gunSprite = Sprite("Gun", hud, "gun0_0");
		// Each item button holds a child label named "Count" that GameController updates.
		gc.bombLabel = Label("Count", Button("BombButton", hud, D(wc, "UseBomb")));
		gc.breadLabel = Label("Count", Button("BreadButton", hud, D(wc, "UseBread")));
		gc.lightingLabel = Label("Count", Button("LightingButton", hud, D(wc, "UseLighting")));
		string[] toggles = { "Mission", "Diary", "Shop", "IAP", "PickShop", "Pause", "Setting", "LeaderBoard", "EarnCoin", "Invite" };
		foreach (string t in toggles) {
			// Handlers are "Toggle" + name + "Dialog", e.g. ToggleMissionDialog, except PickShop
			// and Invite, which map to their notification methods.
			Button(t + "Button", hud, D(gc, t == "PickShop" ? "TogglePickShopNotificationDialog" : t == "Invite" ? "ToggleInviteNotification" : "Toggle" + t + "Dialog"));
		}

		GameObject bonusGO = GO("BonusTimeCounter", ui);
		BonusTimeCounter btc = Add<BonusTimeCounter>(bonusGO);
		btc.timeLabel = Label("ChestTime", bonusGO);
		btc.bonusIcon = Button("ChestButton", bonusGO, D(btc, "ConfirmBonus"));
		// The chest's collider starts disabled, so it cannot be clicked until something enables
		// it.
		btc.bonusIcon.GetComponent<BoxCollider>().enabled = false;
		// Shake (-10 to 10 degrees) and pulse (to 1.2 scale) are ping-pong tweens that start
		// disabled; the glow starts inactive.
		TweenRotation shake = Tween<TweenRotation>(btc.bonusIcon, 0.5f, false);
		shake.style = UITweener.Style.PingPong;
		shake.from = new Vector3(0, 0, -10);
		shake.to = new Vector3(0, 0, 10);
		TweenScale pulse = Tween<TweenScale>(btc.bonusIcon, 0.5f, false);
		pulse.style = UITweener.Style.PingPong;
		pulse.to = new Vector3(1.2f, 1.2f, 1);
		Sprite("Glow", btc.bonusIcon, "glow", active: false);

		GameObject timeGO = GO("TimeCounter", ui);
		TimeCounter tc = Add<TimeCounter>(timeGO);
		tc.MAX_TIME = 10;
		tc.timeLabel = Label("CoinTime", timeGO);
		tc.coinLabelGO = coinLabel;
		tc.coinIconPrefab = coinIcon;
		tc.fromLocationGO = GO("CoinFrom", timeGO, 500, -300);
		// doneFunc is replaced with a fresh event whose only listener is AddCoinShortTime.
		tc.doneFunc = new UnityEvent();
		tc.doneFunc.AddListener(gc.AddCoinShortTime);

		gc.homeMenuGO = Sprite("HomeMenu", ui, "home", 1280, 720).gameObject;
		// The fade to 0 starts disabled and is played by the Play button's UIPlayTween.
		Tween<TweenAlpha>(gc.homeMenuGO, 1, false).to = 0;
		Label("Title", gc.homeMenuGO, "FISH SHOOTER");
		// Play both calls PlayGame and plays the home menu's tweens forward, after which
		// DisableAfterForward switches the menu off.
		UIPlayTween hide = Add<UIPlayTween>(Button("PlayButton", gc.homeMenuGO, D(gc, "PlayGame")));
		hide.tweenTarget = gc.homeMenuGO;
		hide.disableWhenFinished = DisableCondition.DisableAfterForward;
		Button("RateButton", gc.homeMenuGO, D(gc, "RateApp"));
		Button("MoreButton", gc.homeMenuGO, D(gc, "MoreApp"));

		// Shadow and loading overlays start inactive.
		gc.shadowGO = Sprite("Shadow", ui, "shadow", 1280, 720, false).gameObject;
		gc.loadingGO = GO("Loading", ui, active: false);
		Label("Label", gc.loadingGO, "Loading...");

		// Dialogs
		GameObject mission = gc.missionDialogGO = Dialog("MissionDialog", ui, "MissionCloseButton", gc, "ToggleMissionDialog");
		MissionDialogController mdc = Add<MissionDialogController>(mission);
		mdc.fishSprite = Sprite("Fish", mission, "ca1");
		mdc.missionAmount = Label("Amount", mission);
		mdc.stateAmount = Label("Progress", mission);
		mdc.gainCoin = Label("Coin", mission);
		mdc.gainShell = Label("Shell", mission);

		GameObject levelUp = gc.levelupDialogGO = Dialog("LevelUpDialog", ui, "LevelUpCloseButton", gc, "ToggleLevelupDialog");
		LevelUpDialogController ldc = Add<LevelUpDialogController>(levelUp);
		// FindChild relies on the close-button name passed to Dialog; ShowFULLAds runs after the
		// toggle already on that button.
		levelUp.transform.FindChild("LevelUpCloseButton").GetComponent<UIButton>().onClick.Add(D(gc, "ShowFULLAds"));
		ldc.levelLabel = Label("Level", levelUp);
		ldc.expLabel = Label("Exp", levelUp);
		ldc.coinLabel = Label("Coin", levelUp);
		ldc.shellLabel = Label("Shell", levelUp);
		ldc.newCoinLabel = Label("NextCoin", levelUp);
		ldc.newShellLabel = Label("NextShell", levelUp);
		// buttons holds the close button and the video button, in that order.
		ldc.buttons = new GameObject[] { levelUp.transform.FindChild("LevelUpCloseButton").gameObject, Button("LevelUpVideoButton", levelUp, D(gc, "ShowVideoAds")) };

		GameObject freeCoin = gc.freeCoinDialog = Dialog("FreeCoinDialog", ui, "FreeCoinCloseButton", gc, "ToggleFreeCoinDialog");
		FreeCoinDialogController fdc = Add<FreeCoinDialogController>(freeCoin);
		fdc.freeCoinLabel = Label("Coin", freeCoin);
		fdc.notificationLabelGO = Label("Reminder", freeCoin, "We will remind you when the chest is ready").gameObject;
		// OK first confirms the bonus on the chest counter, then closes the dialog.
		Button("FreeCoinOKButton", freeCoin, D(btc, "UserOKConfirmedBonus"), D(gc, "ToggleFreeCoinDialog"));

		GameObject wheel = gc.wheelDialogGO = Dialog("WheelDialog", ui, "WheelCloseButton", gc, "ToggleWheelDialog");
		WheelDialogController wdc = Add<WheelDialogController>(wheel);
		wdc.banhXe = Sprite("Wheel", wheel, "wheel", 400, 400).gameObject;
		// The 2-second spin starts disabled and calls FinishRotate when it ends.
		Tween<TweenRotation>(wdc.banhXe, 2, false, D(wdc, "FinishRotate"));
		int[] prizes = { 50, 100, 150, 200, 300, 500 };
		wdc.listColor = Enumerable.Range(0, 6).Select(i => {
			UILabel prize = Label("Prize" + i, wdc.banhXe);
			TweenColor blink = Tween<TweenColor>(prize.gameObject, 0.5f, false);
			blink.style = UITweener.Style.PingPong;
			blink.to = new Color(1, 0.85f, 0);
			// Slice i covers 60i to 60i + 59 degrees, so slice 2 is 120 to 179 and pays 150 coins.
			return new RotateItem { angleRange = new Vector2(60 * i, 60 * i + 59), coin = prizes[i], uiLabel = prize };
		}).ToArray();
		wdc.startRotateButton = Button("SpinButton", wheel, D(wdc, "StartRotate"));
		wdc.infoGO = GO("Info", wheel, active: false);
		Label("Label", wdc.infoGO, "Next spin at");
		Label("TimeLabel", wdc.infoGO);

		GameObject diary = gc.diaryDialogGO = Dialog("DiaryDialog", ui, "DiaryCloseButton", gc, "ToggleDiaryDialog");
		// Nineteen diary cells, one per normal fish.
		Add<DiaryDialogController>(diary).listItem = Enumerable.Range(1, 19).Select(i => {
			GameObject cell = GO("Cell" + i, diary);
			return new DiaryItem { fishSprite = Add<UISprite>(cell), fishAmount = Label("Amount", cell) };
		}).ToArray();

		// Shop
		GameObject shop = gc.shopDialogGO = Dialog("ShopDialog", ui, "ShopCloseButton", gc, "ToggleShopDialog");
		ShopDialogController sdc = Add<ShopDialogController>(shop);
		TabItem Tab(string name, GameObject parent, string handler, bool active) {
			return new TabItem { tabItem = Button(name + "Button", parent, D(sdc, handler)), tabContent = GO(name, parent, active: active) };
		}
		// Only the first tab of each group starts with its content active.
		sdc.shopTab = new TabItem[] { Tab("GunTab", shop, "ActiveFloatTab", true), Tab("ItemTab", shop, "ActiveItemTab", false) };
		GameObject guns = sdc.shopTab[0].tabContent, items = sdc.shopTab[1].tabContent;
		sdc.weaponTab = Enumerable.Range(0, 3).Select(i => Tab("WeaponTab" + i, guns, "ActiveWeaponTab" + i, i == 0)).ToArray();
		// The third weapon tab only holds a label; gun cells go into the first two.
		Label("Label", sdc.weaponTab[2].tabContent, "More guns soon");
		List<GameObject> cells = new List<GameObject>();
		for (int w = 0; w < 2; w++) {
			for (int b = 0; b < 4; b++) {
				// Cells are added weapon by weapon, so gunList[4] is "1_0"; price is 10(b + 1) +
				// 40w, from 10 for "0_0" to 80 for "1_3".
				GameObject cell = Sprite(w + "_" + b, sdc.weaponTab[w].tabContent, "gun" + w + "_" + b).gameObject;
				ShopGunItemController gun = Add<ShopGunItemController>(cell);
				gun.priceValue = 10 * (b + 1) + 40 * w;
				GameObject price = GO("Price", cell);
				Label("Value", price);
				Label("Label", price, "shells");
				Label("Status", price, "Owned", false);
				gun.unlockButton = Button("Unlock" + w + "_" + b, cell, D(gun, "UnlockWeapon"));
				cells.Add(cell);
			}
		}
		sdc.gunList = cells.ToArray();
		string[] kinds = { "Bomb", "Bread", "Lighting", "Coin" };
		string[] infos = { "Bomb: catches every fish in its range", "Bread: holds the fish around it for 4 s",
			"Lighting: stops the fish in its range for 4 s", "Coins: 300 coins" };
		int[] prices = { 2, 2, 3, 5 };
		sdc.itemPriceLabel = new UILabel[4];
		sdc.itemInfo = new ItemInfo[4];
		for (int i = 0; i < 4; i++) {
			// The fourth item uses SetCoinRevivalInfo; the others use "Set" + kind + "Info", e.g.
			// SetBombInfo.
			GameObject item = Button(kinds[i] + "ItemButton", items, D(sdc, i == 3 ? "SetCoinRevivalInfo" : "Set" + kinds[i] + "Info"));
			sdc.itemPriceLabel[i] = Label("Price", item);
			// Info labels start hidden, and spriteName is the lower-cased kind, e.g. "lighting".
			sdc.itemInfo[i] = new ItemInfo { info = Label(kinds[i] + "Info", items, infos[i], false).gameObject, price = prices[i], spriteName = kinds[i].ToLowerInvariant() };
		}
		sdc.bombLabel = Label("BombAmount", items);
		sdc.breadLabel = Label("BreadAmount", items);
		sdc.lightingLabel = Label("LightingAmount", items);
		// revivalCoinRate is read once here, from the controller's own initial value.
		sdc.revivalLabel = Label("CoinAmount", items, "+" + sdc.revivalCoinRate);
		sdc.currentShellLabel = Label("ShellAmount", items);
		sdc.infoLabel = Label("Info", items, "Buy items with shells");
		sdc.priceLabel = Label("PriceTitle", items, "Price");
		sdc.itemSprite = Sprite("ItemSprite", items, "bomb");
		Button("ShopBuyButton", items, D(sdc, "HandleBuyButton"));

		// In-app shop
		GameObject iap = gc.iapDialogGO = Dialog("IAPDialog", ui, "IAPCloseButton", gc, "ToggleIAPDialog");
		Add<IAPManager>(iap);
		// The product cell is built with no parent and becomes the prefab both payment managers
		// clone.
		GameObject product = Sprite("ProductItem", null, "product", 200, 400).gameObject;
		ProductItemController pic = Add<ProductItemController>(product);
		pic.parentWidget = product.GetComponent<UISprite>();
		pic.descInfoLabel = Label("Value", product);
		pic.discountInfoLabel = Label("Discount", product);
		pic.priceInfoLabel = Label("Price", product);
		pic.spriteInfoSprite = Sprite("Icon", product, "tien");
		pic.coinUnit = Label("CoinUnit", product, "coins").gameObject;
		pic.shellUnit = Label("ShellUnit", product, "shells").gameObject;
		pic.productLabel = Sprite("Badge", product, "popular");
		Button("BuyButton", product, D(pic, "Buy"));
		Host.Prefab(product);
		GameObject products = Add<UIWidget>(GO("Products", iap)).gameObject;
		// The Android manager takes 90% of this height, 540, as each product cell's height.
		products.GetComponent<UIWidget>().height = 600;
		GameObject scroll = GO("ScrollView", products);
		Add<UIScrollView>(scroll);
		Add<UIPanel>(scroll).height = 500;
		GameObject grid = GO("Grid", scroll);
		Add<UIGrid>(grid).cellWidth = 210;
		IOSPaymentManager ios = Add<IOSPaymentManager>(iap);
		AndroidPaymentManager android = Add<AndroidPaymentManager>(iap);
		// Both payment managers share one product area, prefab and grid.
		ios.bigParentGO = android.bigParentGO = products;
		ios.productItemPrefab = android.productItemPrefab = product;
		ios.gridParent = android.gridParent = grid;

		// Pause and setting
		GameObject pause = gc.pauseDialogGO = Dialog("PauseDialog", ui, "PauseCloseButton", gc, "TogglePauseDialog");
		Label("Title", pause, "PAUSED");
		// Home first closes the pause dialog, then calls BackHome.
		Button("HomeButton", pause, D(gc, "TogglePauseDialog"), D(gc, "BackHome"));
		// The sound buttons get no click delegates; their AudioButtonManager is handed to
		// GameController.
		gc.inPopupButton = Add<AudioButtonManager>(Button("PauseSoundButton", pause));

		GameObject setting = gc.settingDialogGO = Dialog("SettingDialog", ui, "SettingCloseButton", gc, "ToggleSettingDialog");
		SettingDialogController setc = Add<SettingDialogController>(setting);
		setc.englishButton = Button("EnglishButton", setting, D(setc, "SetEnglish")).GetComponent<UIButton>();
		Sprite("Label", setc.englishButton.gameObject, "english");
		setc.vietnameseButton = Button("VietnameseButton", setting, D(setc, "SetVietnamese")).GetComponent<UIButton>();
		Sprite("Label", setc.vietnameseButton.gameObject, "vietnamese");
		gc.inSettingButton = Add<AudioButtonManager>(Button("SettingSoundButton", setting));

		// Notifications
		GameObject coinNote = gc.coinNotificationDialogGO = Dialog("CoinNotificationDialog", ui, "CoinNotificationCloseButton", gc, "ToggleCoinNotificationDialog");
		Label("Message", coinNote, "Not enough coins!");
		Button("CoinNotificationIAPButton", coinNote, D(gc, "ToggleCoinNotificationDialog"), D(gc, "ToggleIAPDialog"));
		Button("CoinNotificationEarnButton", coinNote, D(gc, "ToggleCoinNotificationDialog"), D(gc, "ToggleEarnCoinDialog"));

		GameObject pick = gc.pickShopNotificationGO = Dialog("PickShopDialog", ui, "PickShopCloseButton", gc, "TogglePickShopNotificationDialog");
		Label("Message", pick, "Which shop?");
		Button("PickShopShopButton", pick, D(gc, "TogglePickShopNotificationDialog"), D(gc, "ToggleShopDialog"));
		Button("PickShopIAPButton", pick, D(gc, "TogglePickShopNotificationDialog"), D(gc, "ToggleIAPDialog"));

		GameObject shellNote = gc.shellNotificationDialogGO = Dialog("ShellNotificationDialog", ui, "ShellNotificationCloseButton", gc, "ToggleShellNotificationDialog");
		Label("Message", shellNote, "Not enough shells!");
		Button("ShellNotificationIAPButton", shellNote, D(gc, "ToggleShellNotificationDialog"), D(gc, "ToggleIAPDialog"));

		// This close button passes one string argument to its toggle method.
		GameObject specialNote = gc.specialNotificationDialogGO = Dialog("SpecialNotificationDialog", ui, "SpecialCloseButton", gc, "ToggleSpecialNotificationDialog", string.Empty);
		Label("Message", specialNote, "None left! Buy more in the shop.");
		gc.bombGO = Sprite("BombIcon", specialNote, "bomb").gameObject;
		gc.foodGO = Sprite("BreadIcon", specialNote, "bread").gameObject;
		gc.lightingGO = Sprite("LightingIcon", specialNote, "lighting").gameObject;

		// Leaderboard, earn coins, invite
		GameObject board = gc.leaderBoardDialogGO = Dialog("LeaderBoardDialog", ui, "LeaderBoardCloseButton", gc, "ToggleLeaderBoardDialog");
		LeaderBoardController lbc = Add<LeaderBoardController>(board);
		FM fm = Add<FM>(board);
		GameObject me = GO("UserInfo", board);
		lbc.userInfoController = Add<UserInfoController>(me);
		lbc.userInfoController.nameLabel = Label("Name", me);
		lbc.userInfoController.scoreLabel = Label("Score", me);
		lbc.gainLoginGO = GO("LoginBonus", board);
		lbc.gainLoginLabel = Label("Coin", lbc.gainLoginGO);
		lbc.gainInviteGO = GO("InviteBonus", board, active: false);
		lbc.gainInviteLabel = Label("Coin", lbc.gainInviteGO);
		lbc.congratsGO = Label("Congrats", board, "Congratulations!", false).gameObject;
		lbc.errorGo = Label("Error", board, "Something went wrong", false).gameObject;
		lbc.facebookLoginButton = Button("FacebookLoginButton", board, D(fm, "Login"));
		lbc.facebookInviteButton = Button("FacebookInviteButton", board, D(gc, "ToggleInviteNotification"));
		// The invite button starts inactive, and the congrats and error labels start hidden.
		lbc.facebookInviteButton.SetActive(false);

		GameObject earn = gc.earnCoinDialogGO = Dialog("EarnCoinDialog", ui, "EarnCoinCloseButton", gc, "ToggleEarnCoinDialog");
		EarnCoinController ecc = Add<EarnCoinController>(earn);
		ecc.shareFBCoin = 50;
		ecc.shareFBTime = 3600;
		ecc.pageURL = Site + "facebook";
		ecc.likeFBCoin = 100;
		ecc.iOS_URL = Site + "rate/ios";
		ecc.android_URL = Site + "rate/android";
		ecc.rateCoin = 100;
		ecc.iOS_Games = new string[] { Site + "games/ios" };
		ecc.android_Games = new string[] { Site + "games/android" };
		ecc.moreGameCoin = 50;
		ecc.moreGameTime = 3600;
		ecc.videoTime = 3600;
		ecc.videoCoin = 50;
		ecc.earnCoinLabel = Label("Message", earn, "Earn free coins");
		Button("ShareButton", earn, D(ecc, "ShareGame"));
		Button("LikeButton", earn, D(ecc, "LikeFBPage"));
		Button("RateAppButton", earn, D(ecc, "RateApp"));
		Button("MoreGameButton", earn, D(ecc, "MoreGame"));
		Button("VideoButton", earn, D(ecc, "WatchVideo"));

		GameObject invite = gc.inviteDialogGO = Dialog("InviteDialog", ui, "InviteCloseButton", gc, "ToggleInviteNotification");
		// gainInvitedCoin is read once, when the scene is built.
		Label("Message", invite, "Invite your friends and earn " + GameController.gainInvitedCoin + " coins each!");

		// Level detail
		GameObject detail = gc.levelDetailDialog = Dialog("LevelDetailDialog", ui, "LevelDetailCloseButton", gc, "ToggleLevelDetailDialog");
		LevelDetailDialogController lddc = Add<LevelDetailDialogController>(detail);
		lddc.totalScoreLabel = Label("TotalScore", detail);
		lddc.levelLabel = Label("Level", detail);
		lddc.progressLabel = Label("Progress", detail);
		lddc.progressUI = Sprite("ProgressBar", detail, "progress", 300, 20);
		// The level detail shares the nineteen normal fish prefabs in order.
		lddc.listFishGO = fish;
		GameObject fishScroll = GO("FishScroll", detail);
		lddc.fishScroll = Add<UIScrollView>(fishScroll);
		Add<UIPanel>(fishScroll).height = 150;
		lddc.fishGrid = Add<UIGrid>(GO("FishGrid", fishScroll));
		GameObject fishCell = Sprite("FishItem", null, "cell").gameObject;
		FishItemController fic = Add<FishItemController>(fishCell);
		fic.fishSprite = Sprite("Fish", fishCell, "ca1");
		fic.expLabel = Label("Exp", fishCell);
		fic.coinLabel = Label("Coin", fishCell);
		fic.lockLabel = Label("LockLevel", fishCell);
		fic.statusLabel = Label("Status", fishCell, "Unlocks at level");
		lddc.fishItemUI = Host.Prefab(fishCell);

		// Mission notification
		GameObject note = gc.notificationGO = GO("MissionNotification", ui, active: false);
		MissionNotification mn = Add<MissionNotification>(note);
		mn.uiSprite = Sprite("Fish", note, "ca1");
		mn.coinLabel = Label("Coin", note);
		mn.shellLabel = Label("Shell", note);
		NotificationUIController nuc = Add<NotificationUIController>(note);
		nuc.fromPosition = GO("NotificationFrom", ui, 0, 460);
		nuc.toPosition = GO("NotificationTo", ui, 0, 250);
		// Both markers and the notification are children of ui, so copying the local position
		// starts it at (0, 460).
		note.transform.localPosition = nuc.fromPosition.transform.localPosition;
		UIPlayTween slide = Add<UIPlayTween>(note);
		// Playing enables the notification first; once its reverse finishes it is switched off
		// again.
		slide.ifDisabledOnPlay = EnableCondition.EnableThenPlay;
		slide.disableWhenFinished = DisableCondition.DisableAfterReverse;
		// The half-second slide calls PlayReverse when it ends, which sends the notification back.
		Tween<TweenPosition>(note, 0.5f, false, D(nuc, "PlayReverse"));
	}
	#endregion
}
