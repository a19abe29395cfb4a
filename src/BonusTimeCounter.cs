/*
 * Counts down a bonus timer shown as hh:mm:ss on a label, then animates and enables a bonus icon
 * when the timer runs out. Start publishes the instance in the static timeCTL and sets
 * isConfirmed, which keeps the countdown idle. RestartCounter arms it by clearing isConfirmed, and
 * Update then ticks it through isEndCounter until Done runs. UserOKConfirmedBonus starts a
 * coroutine that fetches the time from a server, saves it, rearms the countdown, grants coins and
 * schedules a local notification. If the response is empty, it shows a no-internet message
 * instead.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

public class BonusTimeCounter : MonoBehaviour {

	public UILabel timeLabel;
	public GameObject bonusIcon;

	private float timeCounter;
	private bool isConfirmed = false;

	private float MAX_BONUS_TIMER;

	public static BonusTimeCounter timeCTL;

	/// <summary>
	/// Each part is padded to two digits, and span.Hours wraps at 24, so 90061 seconds (1 day, 1 h,
	/// 1 m, 1 s) shows as 01:01:01.
	/// </summary>
	private string getTimeFromSecond(int secs) {
		TimeSpan span = TimeSpan.FromSeconds(secs);
		string hours = span.Hours >= 10 ? span.Hours.ToString() : "0" + span.Hours.ToString();
		string mins = span.Minutes >= 10 ? span.Minutes.ToString() : "0" + span.Minutes.ToString();
		string sec = span.Seconds >= 10 ? span.Seconds.ToString() : "0" + span.Seconds.ToString();
		return hours + ":" + mins + ":" + sec;
	}

	bool isEndCounter() {
		timeLabel.text = getTimeFromSecond((int)timeCounter);
		// The label shows the value before this frame's real-time delta is subtracted, and the
		// method returns true once the remainder reaches zero or below.
		return (timeCounter -= RealTime.deltaTime) <= 0.0f;
	}

	// Use this for initialization
	void Start () {
		timeCTL = this;
		isConfirmed = true;
	}

	public void RestartCounter(float timeCounterValue) {
		ResetIcon ();
		MAX_BONUS_TIMER = timeCounterValue;
		// The extra second makes a 3600 timer first show 01:00:01, so 00:00:00 is shown during the
		// final second before Done runs.
		timeCounter = MAX_BONUS_TIMER + 1f;
		isConfirmed = false;
	}

	// Update is called once per frame
	void Update () {
		// The short circuit means isEndCounter, which writes the label and decrements, runs only
		// while the countdown is armed.
		if (!isConfirmed && isEndCounter()) {
			Done ();
			isConfirmed = true;
			// This pre-loads the next countdown value, but nothing ticks until isConfirmed is
			// cleared again.
			timeCounter = MAX_BONUS_TIMER + 1f;
		}
	}

	public void Done (){
		// Setting the flag here means a direct call to Done also stops any running countdown.
		isConfirmed = true;
		timeLabel.text = "00:00:00";
		bonusIcon.GetComponent<TweenRotation>().enabled = true;
		bonusIcon.GetComponent<TweenScale>().enabled = true;
		bonusIcon.GetComponent<BoxCollider>().enabled = true;
		bonusIcon.transform.GetChild(0).gameObject.SetActive(true);
	}

	public void ConfirmBonus() {
		GameController.gameCTL.ToggleFreeCoinDialog ();
	}
	
	public void UserOKConfirmedBonus() {
		StartCoroutine("CheckConfirmBonus");
	}

	private void ResetIcon() {
		bonusIcon.GetComponent<TweenRotation>().enabled = false;
		bonusIcon.GetComponent<TweenScale>().enabled = false;
		bonusIcon.GetComponent<BoxCollider>().enabled = false;
		bonusIcon.transform.GetChild(0).gameObject.SetActive(false);
		bonusIcon.transform.localScale = Vector3.one;
	}

	IEnumerator CheckConfirmBonus() {
		WWW www = new WWW("https://timeserver.example/gettime.php");
		yield return www;
		if (www.text.Length>0) {
			// ParseExact throws if the text is not in this exact layout, which ends the coroutine
			// before anything is saved or rewarded.
			DateTime myDate = DateTime.ParseExact (www.text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			// The "s" format gives yyyy-MM-ddTHH:mm:ss, so replacing T stores the same layout the
			// server returned.
			ES2.Save(myDate.ToString("s").Replace("T", " "), "Core.dll?tag=BONUS_TIME_COUNTER_DIR");
			RestartCounter(LIB.MAX_BONUS_TIMER);
			isConfirmed = false;
			ResetIcon ();
			
			// reward user with free coin
			GameController.currentCoin += GameController.gainCoinAfterLongTime;
			GameController.gameCTL.SaveCoinAndShellExpStrength ();
			
			// notification
			NativeToolkit.ClearAllLocalNotifications ();
			// The default true is written only when no value is stored, so an existing setting is
			// kept.
			if (!ES2.Exists ("Core.dll?tag=NOTIFICATION_ENABLE_DIR")) {
				ES2.Save (true, "Core.dll?tag=NOTIFICATION_ENABLE_DIR");
			}
			// The country code chooses between the Vietnamese and English notification text.
			if (GameController.gameCTL.countryCode == "VN") {
				NativeToolkit.ScheduleLocalNotification ("Bắn Cá Đại Dương", "Chúc mừng quý khách, hiện rương vàng đang có hiệu lực, vào nhanh để mở ngay nhé!", 0, 30, "sound_notification", false, "ic_notification", "ic_notification_large");
			} else {
				NativeToolkit.ScheduleLocalNotification ("Sea Fish Shooter", "It's time to open your FREE COINS chest!", 0, 30, "sound_notification", false, "ic_notification", "ic_notification_large");
			}
		} else {
			timeLabel.text = "No Internet!";
		}
	}
}
