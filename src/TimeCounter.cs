/*
 * Runs a repeating countdown shown as mm:ss. Each time it runs out, it spawns a rising "+coins"
 * label and a coin icon that flies to the coin area, invokes doneFunc and starts over. It uses
 * WeaponController's static UI root, sprite size and coin-area object, so those must be set before
 * the first payout.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

public class TimeCounter : MonoBehaviour 
{
	public UILabel timeLabel;
	public GameObject coinLabelGO;
	public GameObject coinIconPrefab;
	public GameObject fromLocationGO;

	private float timeCounter = 0;
	public float MAX_TIME = 10.0f;

	public UnityEvent doneFunc;

	private string getTimeFromSecond(int secs)
	{
		// Uses only the Minutes and Seconds fields, so hours are dropped. For example, 3700
		// seconds shows as "01:40".
		TimeSpan ts = TimeSpan.FromSeconds(secs);
		string minStr = ((ts.Minutes >= 10) ? "" + ts.Minutes : "0" + ts.Minutes);
		string secStr = ((ts.Seconds >= 10) ? "" + ts.Seconds : "0" + ts.Seconds); 

		return "" + minStr + ":" + secStr;
	}	
	
	private bool isEndCounter()
	{
		// The label shows the value from before this frame's subtraction, cut down to whole
		// seconds.
		timeLabel.text = getTimeFromSecond((int)timeCounter);
		return (timeCounter -= RealTime.deltaTime) <= 0;
	}

	// Use this for initialization
	void Start() 
	{
		// Starting one above MAX_TIME makes each whole value from MAX_TIME down to 0 show for
		// about a full second. With 10 that is "00:10" down to "00:00".
		timeCounter = MAX_TIME + 1; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isEndCounter())
		{
			GameObject coinLabelClone = NGUITools.AddChild(WeaponController.uiRoot, coinLabelGO);
			coinLabelClone.transform.localPosition = fromLocationGO.transform.localPosition;
			// The text shows GameController.gainCoinAfterShortTime. Nothing in this method adds
			// those coins to a total.
			coinLabelClone.GetComponent<CoinLabelController>().SetCoinLabel("+" + GameController.gainCoinAfterShortTime);
			coinLabelClone.GetComponent<UILabel>().width = WeaponController.baseSpriteSize.width;
			coinLabelClone.GetComponent<UILabel>().height = WeaponController.baseSpriteSize.height;
			
			TweenPosition tweenPosition = coinLabelClone.GetComponent<TweenPosition>();
			tweenPosition.from = new Vector3(fromLocationGO.transform.localPosition.x, fromLocationGO.transform.localPosition.y, fromLocationGO.transform.localPosition.z);
			// The label rises 150 units straight up from the start point.
			tweenPosition.to = new Vector3(fromLocationGO.transform.localPosition.x, fromLocationGO.transform.localPosition.y + 150, fromLocationGO.transform.localPosition.z);
			
			GameObject coinIconClone = NGUITools.AddChild(WeaponController.uiRoot, coinIconPrefab);
			coinIconClone.GetComponent<TweenPosition>().from = fromLocationGO.transform.localPosition;
			coinIconClone.GetComponent<TweenPosition>().to = WeaponController.toCoinAreaGO.transform.localPosition;
			coinIconClone.GetComponent<UISprite>().width = WeaponController.baseSpriteSize.width;
			coinIconClone.GetComponent<UISprite>().height = WeaponController.baseSpriteSize.height;

			doneFunc.Invoke();

			// Restarts the cycle, so this payout repeats every MAX_TIME + 1 seconds of unscaled
			// time.
			timeCounter = MAX_TIME + 1;
		}
	}

	public void Done()
	{
	}
}
