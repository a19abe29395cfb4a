/*
 * Shows a sound toggle button whose sprite follows the stored volume, and switches audio on or off
 * when clicked. UpdateSoundButton reads the volume saved under the shared ES2 key, keeps the 0.8
 * default when nothing is saved, and picks the on or off sprite. OnClick rereads the same key,
 * asks SoundController to switch, and sets the opposite sprite. SoundController writes that key,
 * so the two classes stay in step through it.
 */
using UnityEngine;

public class AudioButtonManager : MonoBehaviour {

	UISprite uiSprite;
	UIButton buttonSprite;
	/// <summary>
	/// Default used when no volume has been saved yet; any nonzero value counts as sound on.
	/// </summary>
	float currentVolume = 0.8f;

	string onSpriteName = "music-on",
		offSpriteName = "music-off";

	// Use this for initialization
	void Start () {
		UpdateSoundButton ();
	}
	
	public void UpdateSoundButton() {
        // Fetching the components here lets a caller use this method without relying on Start
        // having run first.
        uiSprite = GetComponent<UISprite>();
        buttonSprite = GetComponent<UIButton>();

        if (ES2.Exists("Core.dll?tag=AUDIO_VOLUME_DIR"))
        {
            currentVolume = ES2.Load<float>("Core.dll?tag=AUDIO_VOLUME_DIR");
        }

        // Exact comparison with zero: SoundController.TurnOffAudio saves exactly 0, so only that
        // state shows the off sprite.
        if (currentVolume != 0)
        {
            uiSprite.spriteName = onSpriteName;
            buttonSprite.normalSprite = onSpriteName;
        } else {
            uiSprite.spriteName = offSpriteName;
            buttonSprite.normalSprite = offSpriteName;
        }
	}

	// Update is called once per frame
	void Update () {
	}

	void OnClick() {
        if (ES2.Exists("Core.dll?tag=AUDIO_VOLUME_DIR"))
        {
		    currentVolume = ES2.Load<float>("Core.dll?tag=AUDIO_VOLUME_DIR");
        }
        // The sprite set here assumes the switch takes effect: a stored 0 turns audio on, anything
        // else turns it off. Example: with 0.8 stored, the click calls TurnOffAudio, which saves
        // 0, and the off sprite is shown.
        if (currentVolume == 0)
        {
			SoundController.soundCTL.TurnOnAudio();
            uiSprite.spriteName = onSpriteName;
            buttonSprite.normalSprite = onSpriteName;
		} else {
			SoundController.soundCTL.TurnOffAudio();
            uiSprite.spriteName = offSpriteName;
            buttonSprite.normalSprite = offSpriteName;
		}
	}
}
