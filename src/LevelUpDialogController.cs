/*
 * Shows the level-up dialog and applies the level-up itself. It pays out the current level's
 * rewards, moves to the next level, loads it and saves. The dialog's buttons stay disabled for
 * three seconds of unscaled time, then Update turns them back on.
 */
using UnityEngine;

public class LevelUpDialogController : MonoBehaviour 
{
	public UILabel coinLabel;
	public UILabel shellLabel;
	public UILabel levelLabel;
	public UILabel expLabel;
	
	public UILabel newCoinLabel;
	public UILabel newShellLabel;

	public GameObject[] buttons;

	/// <summary>
	/// Seconds of unscaled time left before the buttons are enabled again. Only
	/// UpdateLevelInformation resets it to 3.
	/// </summary>
	float timeout = 3.0f;
	bool changedStatus = true;

	private bool isEnableButton()
	{
		// Subtracts this frame's time on each call, so it counts down only on frames where Update
		// reaches it.
		return (timeout -= RealTime.deltaTime) <= 0;
	}

	// Use this for initialization
	void Start() 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Because of the short-circuit, the countdown runs only after UpdateLevelInformation has
		// set changedStatus to false.
		if(!changedStatus && isEnableButton())
		{
			for(int i = 0; i < buttons.Length; i++)
			{
				buttons[i].GetComponent<BoxCollider>().enabled = true;
				buttons[i].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);	
			}

			changedStatus = true;
		}
	}

	public void UpdateLevelInformation()
	{
		timeout = 3.0f;
		changedStatus = false;

		for(int i = 0; i < buttons.Length; i++)
		{
			buttons[i].GetComponent<BoxCollider>().enabled = false;
			buttons[i].GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
		}
		
		// These labels are filled before levelID is incremented, so they show the level just
		// finished and its rewards. The displayed number is levelID + 1.
		levelLabel.text = (GameController.gameCTL.levelID + 1) + "";
		shellLabel.text = "+" + GameController.gameCTL.gainShellByLevel;
		coinLabel.text = "+" + GameController.gameCTL.gainCoinByLevel;
		expLabel.text = "" + GameController.currentExp;
		
		GameController.currentExp = 0;
		GameController.currentCoin += GameController.gameCTL.gainCoinByLevel;
		GameController.currentShell += GameController.gameCTL.gainShellByLevel;
		
		// Must come after the rewards above are added, because LoadLevel may replace
		// gainCoinByLevel and gainShellByLevel.
		GameController.gameCTL.levelID++;
		GameController.gameCTL.LoadLevel(GameController.gameCTL.levelID);

		// Read again after LoadLevel, so these show whatever gains the newly loaded level leaves
		// in place.
		newShellLabel.text = "+" + GameController.gameCTL.gainShellByLevel;
		newCoinLabel.text = "+" + GameController.gameCTL.gainCoinByLevel;
		
		SoundController.soundCTL.LevelUp();

		// Saves the level, exp, coin and shell changes above together.
		GameController.gameCTL.SaveLevel();
		GameController.gameCTL.SaveCoinAndShellExpStrength();
	}
}
