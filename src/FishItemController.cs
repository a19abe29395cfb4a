/*
 * Fills one fish card with sprite, EXP and coin values, then sets its lock state. If a prefab in
 * the current level's fish list has a name containing the sprite name followed by "-", the lock
 * and status labels are hidden. Otherwise later levels are searched, and the first level holding
 * that fish is written to lockLabel as a 1-based number.
 */
using UnityEngine;

public class FishItemController : MonoBehaviour {

	public UISprite fishSprite;
	public UILabel expLabel;
	public UILabel coinLabel;
	public UILabel lockLabel;

	public UILabel statusLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetValue(string spriteName, string expValue, string coinValue) {
		fishSprite.spriteName = spriteName;
		expLabel.text = expValue;
		coinLabel.text = coinValue;

		// Check fish is unlock
		
		FishItem[] tmpFishItemCurList;
		// A levelID past the end is clamped to the last level, and then the later-level search
		// below never runs.
		if(GameController.gameCTL.levelID >= GameController.gameCTL.levelList.Length) {
			tmpFishItemCurList = GameController.gameCTL.levelList[GameController.gameCTL.levelList.Length - 1].fishList;
		} else {
			tmpFishItemCurList = GameController.gameCTL.levelList[GameController.gameCTL.levelID].fishList;
		}
		
		for(int j = 0; j < tmpFishItemCurList.Length; j++) {
			if(tmpFishItemCurList[j].fishPrefab.name.Contains(spriteName + "-")) {
				lockLabel.gameObject.SetActive(false);
				statusLabel.gameObject.SetActive(false);
				return;
			}
		}
		
		LevelItem[] tmpLevelItemList = GameController.gameCTL.levelList;
		
		for(int i = GameController.gameCTL.levelID + 1; i < tmpLevelItemList.Length; i++) {
			
			FishItem[] tmpFishItemList = tmpLevelItemList[i].fishList;
			
			for(int j = 0; j < tmpFishItemList.Length; j++) {
				if(tmpFishItemList[j].fishPrefab.name.Contains(spriteName + "-")) {
					// Example: a match at index i = 4 writes "5". If no level matches, the labels
					// are left as they were.
					lockLabel.text = string.Empty + (i + 1);
					return;
				}
			}
		}
	}
}
