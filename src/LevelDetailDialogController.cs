/*
 * Fills a level-detail dialog with total score, level and experience progress, then rebuilds a
 * horizontally scrolling grid with one cell per fish prefab. UpdateValue sets the labels and calls
 * UpdateFishValue, which only arms a short countdown. Update rebuilds the grid once
 * canResetScrollView reports the countdown done, then re-anchors the scroll view, which stays
 * unrestricted during the wait and is set back to horizontal at the end.
 */
using UnityEngine;

public class LevelDetailDialogController : MonoBehaviour {
	public UILabel totalScoreLabel;
	public UILabel levelLabel;
	public UILabel progressLabel;
	public UISprite progressUI;
    public GameObject[] listFishGO;
    public UIScrollView fishScroll;
    public UIGrid fishGrid;
    public GameObject fishItemUI;

	private bool startFix = false;
	/// <summary>
	/// Counts down by 0.005 per Update call, so the rebuild starts about two frames after
	/// UpdateFishValue.
	/// </summary>
	private float timeCounter = 0.01f;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
        // startFix is checked first, so the countdown only ticks while a rebuild is pending.
        if (startFix && canResetScrollView())
        {
			startFix = false;
            for (int i = 0; i < fishGrid.transform.childCount; i++)
            {
                Destroy(fishGrid.transform.GetChild(i).gameObject);
            }
			// Destroy waits for the end of the frame; detached, the old cells are left out of Reposition.
			fishGrid.transform.DetachChildren();

			// Cell spacing comes from the panel's height: a 200-high panel gives 200-wide cells
			// holding 180 by 180 sprites, leaving 20 units of gap per cell.
			int cellWidth = (int)fishScroll.gameObject.GetComponent<UIPanel>().height;
            for (int i = 0; i < listFishGO.Length; i++)
            {
                // Each cell shows the prefab name before the first '-' and its experience and coin
                // gains prefixed with "+".
                string name = listFishGO[i].name.Split('-')[0];
                string exp = "+" + listFishGO[i].GetComponent<FishController>().gainExp + "";
                string coin = "+" + listFishGO[i].GetComponent<FishController>().gainCoin + "";

                GameObject fishGO = NGUITools.AddChild(fishGrid.gameObject, fishItemUI);
                fishGO.GetComponent<FishItemController>().SetValue(name, exp, coin);
				fishGO.GetComponent<UISprite>().width = cellWidth - 20;
				fishGO.GetComponent<UISprite>().height = cellWidth - 20;
            }
				
			fishGrid.cellWidth = cellWidth;
            fishGrid.Reposition();
			resetScrollView();
        }
	}

	bool canResetScrollView() {
		if ((timeCounter -= 0.005f) <= 0)
		{
			return true;
		}
		return false;
	}

	public void UpdateValue() {
		totalScoreLabel.text = GameController.gameCTL.getCurrentTotalEXP() + "";
		// levelID counts from zero, so it is shown plus one.
		levelLabel.text = (GameController.gameCTL.levelID + 1) + "";
		progressLabel.text = GameController.currentExp + "/" + GameController.totalExp;
		// The float cast avoids integer division: 30 of 120 fills 0.25; a totalExp of 0 gives a
		// non-finite fill, not an exception.
		progressUI.fillAmount = (float)GameController.currentExp / GameController.totalExp;

		UpdateFishValue();
	}
	public void UpdateFishValue() {
		fishScroll.movement = UIScrollView.Movement.Unrestricted;
		timeCounter = 0.01f;
        startFix = true;
    }

	void resetScrollView() {
		// A left pivot with ResetPosition lines the first cell up with the left edge.
		fishScroll.contentPivot = UIWidget.Pivot.Left;
		fishScroll.ResetPosition();
        fishScroll.movement = UIScrollView.Movement.Horizontal;
	}
}
