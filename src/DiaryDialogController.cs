/*
 * Shows the fish diary: each key/value entry of GameController.gameCTL.fishDiary sets one
 * DiaryItem slot's sprite name and count label.
 */
using UnityEngine;

public class DiaryDialogController : MonoBehaviour {

    public DiaryItem[] listItem;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void UpdateValue() {
		int i = 0;
		// Slots are filled in the collection's enumeration order, so listItem needs at least one
		// slot per entry.
		foreach (var item in GameController.gameCTL.fishDiary) {
            listItem[i].fishSprite.spriteName = item.Key;
            listItem[i].fishAmount.text = item.Value + string.Empty;
			i++;
		}
	}

}

[System.Serializable]
public class DiaryItem {
    public UISprite fishSprite;
    public UILabel fishAmount;
}
