/*
 * Fills the mission dialog from GameController's current mission: the fish icon, the target count,
 * progress so far and the coin and shell rewards.
 */
using UnityEngine;

public class MissionDialogController : MonoBehaviour 
{
	public UISprite fishSprite;
	public UILabel missionAmount;
	public UILabel stateAmount;
	public UILabel gainCoin;
	public UILabel gainShell;

	// Use this for initialization
	void Start() 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void UpdateMissionValue()
	{
		// The sprite name is the prefab name up to its first '-'. For example, "Shark-02" gives
		// "Shark". A name with no '-' is used whole.
		string spriteName = GameController.gameCTL.currentMissionItem.fishPrefab.name.Split(new char[]{'-'})[0];

		fishSprite.spriteName = spriteName;
		missionAmount.text = "" + GameController.gameCTL.currentMissionItem.amountOfFish;
		// Progress shown as "done/target", for example "3/10".
		stateAmount.text = GameController.gameCTL.accomplishAmount + "/" + GameController.gameCTL.currentMissionItem.amountOfFish;
		gainCoin.text = "" + GameController.gameCTL.currentMissionItem.gainCoin;
		gainShell.text = "" + GameController.gameCTL.currentMissionItem.gainShell;
	}
}
