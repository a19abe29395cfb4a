/*
 * Drives one fish: it scales its hit points at start, reacts to trigger contacts from weapons and
 * bait, pays rewards when caught, and removes itself. Normal fish lose hp to "SPIDE" hits gated by
 * the global kill rate and die outright on bombs or special weapons; special fish (isNormalFish
 * false) die on any of these. A normal fish dies through HandleFishDie, which spawns a floating
 * coin label and a coin icon under the UI root, adds coin, strength and experience to
 * GameController, saves, and sets isDead so that Update fades both sprites before destroying the
 * object. A "BREAD_EFFECT" trigger stops steering and makes Update jitter the fish around the bait
 * until it leaves.
 */
using UnityEngine;
using System;

public class FishController : MonoBehaviour {
    public int hp = 100;
    public int gainExp = 10; // Số kinh nghiệm nhận được khi bắt được cá
    public int gainCoin = 10; // Số coin nhận được khi bắt được cá
    public int gainStrength = 10; // Số sức mạnh nhận được khi bắt được cá
    public int hitRate = 30;
    public GameObject lightingPrefab;
    Vector3 breadPosition = Vector3.zero;
    float tankSize = 1.0f;
    float alpha = 1f;
    float curTime = -1f;

    /// <summary>
    /// Applies the current alpha to both sprites, then lowers it by the frame time; since alpha
    /// starts at 1, it returns true after about one second of calls.
    /// </summary>
    bool isTransparent()
    {
        normalSprite.color = new Color(1, 1, 1, alpha);
        shadowSprite.color = new Color(1, 1, 1, alpha);
        alpha -= RealTime.deltaTime;

        return alpha <= 0;
    }

    [Header("Biểu tượng phát ra khi cá chết")]
    public GameObject coinLabelGO;
    [Header("Biểu tượng phát ra khi cá chết")]
    public GameObject coinIconPrefab;

    Animator normalAnimator, shadowAnimator;
    SpriteRenderer normalSprite, shadowSprite;

    public bool isNormalFish = true; // Xem cá này có phải là cá bình thường không

	// Use this for initialization
	void Start () {
        // Scales the inspector hp by the game's strength rate and truncates, e.g. 100 with a rate
        // of 1.5 gives 150.
        hp = (int)(GameController.gameCTL.rateStrength * this.hp);

        // FindChild returns null for a missing child, so a prefab without children named "normal"
        // and "shadow" throws here.
        GameObject normalGO = transform.FindChild("normal").gameObject;
        GameObject shadowGO = transform.FindChild("shadow").gameObject;

        this.normalAnimator = normalGO.GetComponent<Animator>();
        this.normalSprite = normalGO.GetComponent<SpriteRenderer>();

        this.shadowAnimator = shadowGO.GetComponent<Animator>();
        this.shadowSprite = shadowGO.GetComponent<SpriteRenderer>();

		// Only the root and the "normal" child get the "FISH" tag; the shadow stays untagged.
		this.gameObject.tag = "FISH";
		normalGO.tag = "FISH";

        this.startTime = Time.time;
    }

    float startTime;
    bool isDead = false;
    // Update is called once per frame
    void Update () {
        // The && means isTransparent, and its fading side effect, runs only once the fish is dead;
        // a dead fish also skips the bait movement.
        if (isDead && isTransparent())
        {
            Destroy(this.gameObject);
        }
        else if (this.isBreadEffect) {
			// Picks a random point in a cube of half-side tankSize around the bait and aims the
			// velocity at it. Example: bait at (0,0,0) and fish at (3,0,0) give an x velocity
			// between -4 and -2. A new point is picked every frame, so the fish jitters around the
			// bait.
			Vector3 randomPosition = new Vector3(
				UnityEngine.Random.Range(breadPosition.x - tankSize,
						breadPosition.x + tankSize),
				UnityEngine.Random.Range(breadPosition.y - tankSize,
						breadPosition.y + tankSize),
				UnityEngine.Random.Range(breadPosition.z - tankSize,
						breadPosition.z + tankSize))
					- transform.localPosition;
			GetComponent<Rigidbody2D>().velocity = randomPosition;
		}
    }
    
    public void DieAnim()
    {
        // Sets "die" on both animators and marks the fish dead, which starts the fade in Update.
        normalAnimator.SetBool("die", true);
        shadowAnimator.SetBool("die", true);
        isDead = true;

        
    }

    public void NormalAnim()
    {
        // Only resets the animators; isDead is left as it is.
        normalAnimator.SetBool("die", false);
        shadowAnimator.SetBool("die", false);
    }

    public bool isBreadEffect = false;
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (isNormalFish)
        {
            switch (other.gameObject.tag)
            {
                case "SPIDE":

                    int damageValue = other.gameObject.GetComponent<SpideController>().damage;

                    // Of two "SPIDE" hits closer than 0.007 s, the second is dropped and the guard
                    // is cleared. Example: hits at 1.000 and 1.005 apply once, and a third hit at
                    // 1.006 counts again.
                    if (curTime < 0)
                    {
                        curTime = Time.realtimeSinceStartup;
                    } else if (Time.realtimeSinceStartup - curTime <= 0.007)
                    {
                        curTime = -1;
                        return;
                    }
                    curTime = Time.realtimeSinceStartup;
                    // Random.Range(0, 100) yields 0 to 99, so a threshold of 30 lets rolls 0 to 30
                    // through, 31 of the 100 values.
                    if (UnityEngine.Random.Range(0, 100) <= (int)(GameController.gameCTL.killFishRate * 100))
                    {
                        hp -= damageValue;
                    }
                    if (hp <= 0)
                    {
                        HandleFishDie();
                    }


                    break;
                case "BOMB_RANGE":
                    HandleFishDie();
                    break;
                case "BREAD_RANGE":

                    break;
                case "LIGHTING_RANGE":
                    break;
				// Stores the bait position for Update and stops steering; OnTriggerExit2D undoes
				// both.
				case "BREAD_EFFECT":
					GameObject breadGO = other.gameObject;
					this.breadPosition = breadGO.transform.localPosition;
					this.isBreadEffect = true;
					this.StopMoving();
					break;
                case "SPECIAL_WEAPON":
                    HandleFishDie();
                    break;
            }
        }
        else {
            switch (other.gameObject.tag)
            {
                case "SPIDE":

                    if (curTime < 0)
                    {
                        curTime = Time.realtimeSinceStartup;
                    }
                    else if (Time.realtimeSinceStartup - curTime <= 0.007)
                    {
                        curTime = -1;
                        return;
                    }
                        // Special fish take no damage roll: the first accepted hit kills them.
                        HandleSpecialFishDie();
                    break;
                case "BOMB_RANGE":
                    HandleSpecialFishDie();
                    break;
                case "BREAD_RANGE":
                    break;
                case "LIGHTING_RANGE":
                    break;
                case "BREAD_EFFECT":
                    GameObject breadGO = other.gameObject;
                    this.breadPosition = breadGO.transform.localPosition;
                    this.isBreadEffect = true;
                    this.StopMoving();
                    break;
                case "SPECIAL_WEAPON":
                    HandleSpecialFishDie();
                    break;
            }
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (isNormalFish)
        {
            switch (other.gameObject.tag)
            {
                case "SPIDE":
                    break;
                case "BOMB_RANGE":
                    break;
                case "BREAD_RANGE":
                    break;
                case "LIGHTING_RANGE":
                    break;
                case "BREAD_EFFECT":
                    this.isBreadEffect = false;
                    this.StartMoving();
                    break;
                // Leaving the play area destroys the fish with no reward.
                case "OUT_OF_AREA":
                    Destroy(this.gameObject);
                    break;
            }
        }
        else {
            switch (other.gameObject.tag)
            {
                case "BREAD_EFFECT":
                    this.isBreadEffect = false;
                    this.StartMoving();
                    break;
                case "OUT_OF_AREA":
                    Destroy(this.gameObject);
                    break;
            }
        }
    }

    public void HandleFishDie()
    {
        SoundController.soundCTL.Coin();
        // Objects whose names contain these prefixes also get the extra death sound.
        if (name.Contains("ca1-") || name.Contains("ca4-") || name.Contains("ca11-"))
        {
            SoundController.soundCTL.DeadBigFish();
        }
        // Đã bắt được một con cá
        GameController.gameCTL.KillFish(this.gameObject.name);
        // Di chuyển về một nơi an toàn
        this.transform.parent = WeaponController.uiRoot.transform;

        // Sinh ra nhãn ngả giá rời rạc
        this.coinLabelGO = NGUITools.AddChild(WeaponController.uiRoot, this.coinLabelGO);
        // The fish was reparented to the UI root above, so its localPosition is in the same space
        // as the label and icon and can seed their positions and tweens. From here coinLabelGO
        // refers to the spawned copy, because the assignment above replaced the prefab reference
        // in the field.
        this.coinLabelGO.transform.localPosition = this.transform.localPosition;
        this.coinLabelGO.GetComponent<CoinLabelController>().SetCoinLabel("+" + this.gainCoin);
		this.coinLabelGO.GetComponent<UILabel> ().width = WeaponController.baseSpriteSize.width;
		this.coinLabelGO.GetComponent<UILabel> ().height = WeaponController.baseSpriteSize.height;

        TweenPosition tweenCoinLabel = this.coinLabelGO.GetComponent<TweenPosition>();
        tweenCoinLabel.from = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);
        // The label rises 150 units straight up from the fish.
        tweenCoinLabel.to = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + 150f, this.transform.localPosition.z);

        // Sinh ra biểu tượng đồng xu
        this.coinIconPrefab = NGUITools.AddChild(WeaponController.uiRoot, this.coinIconPrefab);
        this.coinIconPrefab.GetComponent<TweenPosition>().from = this.transform.localPosition;
        // The icon flies from the fish to the coin area.
        this.coinIconPrefab.GetComponent<TweenPosition>().to = WeaponController.toCoinAreaGO.transform.localPosition;
		// Rewards above 10 coins get an icon twice the base size, e.g. gainCoin 20 doubles both
		// width and height.
		if (gainCoin <= 10)
		{
			this.coinIconPrefab.GetComponent<UISprite>().width = WeaponController.baseSpriteSize.width;
			this.coinIconPrefab.GetComponent<UISprite>().height = WeaponController.baseSpriteSize.height;
		} else {
			this.coinIconPrefab.GetComponent<UISprite>().width = WeaponController.baseSpriteSize.width * 2;
			this.coinIconPrefab.GetComponent<UISprite>().height = WeaponController.baseSpriteSize.height * 2;
		}

        // Cá nó chết
        this.DieAnim();

        // Tăng số tiền
        GameController.currentCoin += this.gainCoin;
        GameController.gameCTL.UpdateCoinUI(); // Cập nhật số coin hiện tại lên UI

        // Tăng sức mạnh
        GameController.currentStrength += this.gainStrength;
        GameController.gameCTL.UpdateStrengthProgress(); // Cập nhật thanh sức mạnh

        // Tăng kinh nghiệm
        GameController.currentExp += this.gainExp;
        GameController.gameCTL.UpdateLevelProgress(); // Cập nhật thanh kinh nghiệm

        // Saves after all three totals have changed, so one save covers them.
        GameController.gameCTL.SaveCoinAndShellExpStrength();// Lưu lại thông tin

		// The diary key is the part of the name before the first '-', e.g. "ca4-x" logs "ca4".
		GameController.gameCTL.LogFishDiary (name.Split('-') [0]);
		
        // Disables the colliders listed here so the dying fish stops receiving these trigger
        // contacts during its fade.
        if (normalSprite.gameObject.GetComponent<PolygonCollider2D>() != null)
        {
            normalSprite.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        }

        if (normalSprite.gameObject.GetComponent<CircleCollider2D>() != null)
        {
            normalSprite.gameObject.GetComponent<CircleCollider2D>().enabled = false;
        }

        if (this.GetComponent<CircleCollider2D>() != null)
        {
            this.GetComponent<CircleCollider2D>().enabled = false;
        }

        // Clears steering and velocity so the fish fades where it died.
        StopMoving();
    }

    /// <summary>
    /// Special fish get coins only: no experience, strength, diary entry or death animation; the
    /// fish is removed at the end of the frame, so it pays once.
    /// </summary>
    public void HandleSpecialFishDie()
    {
        SoundController.soundCTL.Coin();
        // Đã bắt được một con cá
        // Di chuyển về một nơi an toàn
        this.transform.parent = WeaponController.uiRoot.transform;

        // Sinh ra nhãn ngả giá rời rạc
        GameObject coinLabelGOClone = NGUITools.AddChild(WeaponController.uiRoot, this.coinLabelGO);
        // Unlike HandleFishDie, the clones are held in locals, so the coinLabelGO and
        // coinIconPrefab fields keep the prefabs.
        coinLabelGOClone.transform.localPosition = this.transform.localPosition;
        coinLabelGOClone.GetComponent<CoinLabelController>().SetCoinLabel("+" + this.gainCoin);
		coinLabelGOClone.GetComponent<UILabel> ().width = WeaponController.baseSpriteSize.width;
		coinLabelGOClone.GetComponent<UILabel> ().height = WeaponController.baseSpriteSize.height;

        TweenPosition tweenCoinLabel = coinLabelGOClone.GetComponent<TweenPosition>();
        tweenCoinLabel.from = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.transform.localPosition.z);
        tweenCoinLabel.to = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + 150f, this.transform.localPosition.z);

        // Sinh ra biểu tượng đồng xu
        GameObject coinIcon = NGUITools.AddChild(WeaponController.uiRoot, this.coinIconPrefab);
        coinIcon.GetComponent<TweenPosition>().from = this.transform.localPosition;
        coinIcon.GetComponent<TweenPosition>().to = WeaponController.toCoinAreaGO.transform.localPosition;

		if (gainCoin <= 10)
		{
			coinIcon.GetComponent<UISprite>().width = WeaponController.baseSpriteSize.width;
			coinIcon.GetComponent<UISprite>().height = WeaponController.baseSpriteSize.height;
		} else {
			coinIcon.GetComponent<UISprite>().width = WeaponController.baseSpriteSize.width * 2;
			coinIcon.GetComponent<UISprite>().height = WeaponController.baseSpriteSize.height * 2;
		}

        // Tăng số tiền
        GameController.currentCoin += this.gainCoin;
        GameController.gameCTL.UpdateCoinUI(); // Cập nhật số coin hiện tại lên UI

        GameController.gameCTL.SaveCoinAndShellExpStrength();// Lưu lại thông tin

        Destroy(this.gameObject);
    }

    // Dừng di chuyển
    public void StopMoving()
    {
        // Requires an AutonomousVehicle2D and a Rigidbody2D on the fish's root object.
        GetComponent<UnitySteer2D.Behaviors.AutonomousVehicle2D>().CanMove = false;
        // Dừng lại
        this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    // Cho phép cá di chuyển
    public void StartMoving()
    {
        // Only re-enables steering; the velocity is left for the steering to set.
        GetComponent<UnitySteer2D.Behaviors.AutonomousVehicle2D>().CanMove = true;
    }
}
