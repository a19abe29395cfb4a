/*
 * Runs a reward wheel. StartRotate picks a random angle, finds the segment whose range contains
 * it, and tweens the wheel from its current angle to a random angle inside that segment plus three
 * or four full turns. FinishRotate pays that segment's coins, saves, and leaves only its label's
 * color tween running. canRotate allows one spin until other code sets it back to true.
 */
using UnityEngine;

public class WheelDialogController : MonoBehaviour {

	public RotateItem[] listColor;
	private int colorIndex;

	public GameObject banhXe, startRotateButton, infoGO;
	public bool canRotate = true;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < listColor.Length; i++)
		{
			listColor[i].uiLabel.text = listColor[i].coin + "";
			listColor[i].uiLabel.color = Color.white;

			listColor[i].uiLabel.GetComponent<TweenColor>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	// Bắt đầu quay vòng
	public void StartRotate() {
		infoGO.SetActive(true);
		// The info panel and its timer are shown even when the spin is refused.
		infoGO.transform.FindChild("TimeLabel").GetComponent<UILabel>().text = string.Empty + LIB.getTimeFromSecond(LIB.dailyBonusTime);

		if (!canRotate)
		{
			return;
		}

		canRotate = false;

		for (int i = 0; i < listColor.Length; i++)
		{
			listColor[i].uiLabel.color = Color.white;

			listColor[i].uiLabel.GetComponent<TweenColor>().enabled = false;
		}
		int randomAngle = Random.Range (0, 360);

		for (int i = 0; i < listColor.Length; i++)
		{
			// Ranges are inclusive at both ends; if none contains the angle, colorIndex keeps its
			// previous value, 0 before the first spin.
			if (randomAngle >= listColor[i].angleRange.x && randomAngle <= listColor[i].angleRange.y)
			{
				colorIndex = i;
				break;
			}
		}

		banhXe.GetComponent<TweenRotation> ().enabled = true;
		// Read first so the new spin starts where the wheel currently rests.
		float curGoc = banhXe.transform.eulerAngles.z;
		banhXe.GetComponent<TweenRotation> ().ResetToBeginning ();
		banhXe.GetComponent<TweenRotation> ().from = new Vector3 (0, 0,
			curGoc);

		// Random.Range(3, 5) gives 3 or 4 turns. Example: a 90 to 180 segment with 4 turns ends
		// between 1530 and 1620 degrees.
		banhXe.GetComponent<TweenRotation> ().to = new Vector3 (0, 0,
			Random.Range (listColor [colorIndex].angleRange.x, listColor [colorIndex].angleRange.y) + Random.Range(3, 5) * 360);

		banhXe.GetComponent<TweenRotation> ().Play ();

	}

	public void FinishRotate() {
		// Pays the segment chosen by the last StartRotate.
		GameController.currentCoin += listColor [colorIndex].coin;
		GameController.gameCTL.SaveCoinAndShellExpStrength ();
		SoundController.soundCTL.Coin ();

		listColor [colorIndex].uiLabel.GetComponent<TweenColor>().enabled = true;

		for (int i = 0; i < listColor.Length; i++)
		{
			if (i != colorIndex)
			{
				listColor[i].uiLabel.color = Color.white;

				listColor[i].uiLabel.GetComponent<TweenColor>().enabled = false;
			}
		}
	}
}

/// <summary>
/// One wheel segment: an inclusive angle range in degrees from x to y, its coin reward, and the
/// label showing it.
/// </summary>
[System.Serializable]
public class RotateItem {
	public Vector2 angleRange;
	public int coin;
	public UILabel uiLabel;
}
