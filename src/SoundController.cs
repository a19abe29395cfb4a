/*
 * Holds the single audio source used for music and effects and exposes it through the static
 * soundCTL, which is set in Start. Start picks a random background clip and applies the volume
 * saved under the shared ES2 key, defaulting to 0.8. Each effect method plays its clip once over
 * the music with PlayOneShot. The on and off methods write the resulting volume back to the key
 * that AudioButtonManager also reads.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController soundCTL;

	public AudioClip[] bgSoundList, 
						deadSoundList;
	public AudioClip buttonClick, 
						bombSound, 
						breadSound, 
						bulletHit,
						failSound, 
						lightingSound,
						paySound, 
						pickCoin, 
						upLevel,
						fireBullet,
						specialBullet,
						hitBigFish,
						deadBigFish;

	AudioSource player;

	float currentVolume = 0.8f;

	// Use this for initialization
	void Start () {
		// soundCTL stays null until this Start runs, so earlier calls through it throw.
		soundCTL = this;
		this.player = GetComponent<AudioSource>();

		// Random.Range with ints excludes the upper bound, e.g. three clips give index 0, 1 or 2;
		// an empty list throws.
		this.player.clip = this.bgSoundList[UnityEngine.Random.Range(0, bgSoundList.Length)];
		this.player.Play();
        if (ES2.Exists("Core.dll?tag=AUDIO_VOLUME_DIR"))
        {
            currentVolume = ES2.Load<float>("Core.dll?tag=AUDIO_VOLUME_DIR");
        }

        this.player.volume = currentVolume;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ButtonClick() {
		this.player.PlayOneShot (this.buttonClick);
	}

	public void Bomb() {
		this.player.PlayOneShot (this.bombSound);
	}

	public void Bread() {
		this.player.PlayOneShot (this.breadSound);
	}

	public void Fail() {
		this.player.PlayOneShot (this.failSound);
	}

	public void Lighting() {
		this.player.PlayOneShot (this.lightingSound);
	}

	public void Pay() {
		this.player.PlayOneShot (this.paySound);
	}

	public void Coin() {
		this.player.PlayOneShot (this.pickCoin);
	}

	public void LevelUp() {
		this.player.PlayOneShot (this.upLevel);
	}

	public void FireBullet() {
		this.player.PlayOneShot (this.fireBullet);
	}

	public void FireSpecialBullet() {
		this.player.PlayOneShot (this.specialBullet);
	}

	public void HitBigFish() {
		this.player.PlayOneShot (this.hitBigFish);
	}

	public void DeadBigFish() {
		this.player.PlayOneShot(this.deadSoundList[UnityEngine.Random.Range(0, deadSoundList.Length)]);
	}

	public void BulletHit() {
		this.player.PlayOneShot (this.bulletHit);
	}

	public void TurnOffAudio() {
        this.player.volume = 0;
        // Saves exactly 0, which is what the on/off checks elsewhere compare against.
        ES2.Save<float>(player.volume, "Core.dll?tag=AUDIO_VOLUME_DIR");
	}

	public void TurnOnAudio() {
        float oldVolume = ES2.Load<float>("Core.dll?tag=AUDIO_VOLUME_DIR");
        // A stored 0, as left by TurnOffAudio, comes back as 0.8; any other stored value is kept.
        if (oldVolume == 0)
        {
            oldVolume = 0.8f;
        }
        this.player.volume = oldVolume;
        ES2.Save<float>(player.volume, "Core.dll?tag=AUDIO_VOLUME_DIR");
	}

	public void SetAudioVolume(float volume) {
		// Not saved, so the next Start reloads the stored value.
		this.player.volume = volume;
	}
}
