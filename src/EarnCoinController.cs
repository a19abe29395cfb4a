/*
 * Runs the free-coin rewards: sharing on Facebook, liking a page, rating the app, opening more
 * games and watching a video. Each public entry point logs an analytics event and starts a
 * coroutine, and each coroutine first fetches the current time from a web endpoint. An empty
 * response is reported as no internet connection. Share, more games and video are timed rewards:
 * the server time is compared with a timestamp stored under an ES2 key, and the action is refused
 * until the configured number of seconds has passed. Like and rate are one-time rewards, where the
 * mere existence of their ES2 key blocks a repeat. Every grant adds to GameController.currentCoin
 * and then calls SaveCoinAndShellExpStrength.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Facebook.Unity;


public class EarnCoinController : MonoBehaviour {

	[Header ("Share FB")]
	public int shareFBCoin;
	/// <summary>
	/// Cooldown in seconds, compared with the difference between the server time and the stored
	/// share time in CheckShare.
	/// </summary>
	public int shareFBTime;

	[Header ("Like Page FB")]
	public string pageURL;
	public int likeFBCoin;

	[Header ("Rate App")]
	public string iOS_URL;
	public string android_URL;
	public int rateCoin;

	[Header ("More games")]
	public string[] iOS_Games;
	public string[] android_Games;
	public int moreGameCoin;
	/// <summary>
	/// Cooldown in seconds between more-games rewards, checked in StartMoreGame.
	/// </summary>
	public int moreGameTime;

	[Header ("Watch videos")]
	public int videoTime;
	public int videoCoin;

	public UILabel earnCoinLabel;

	// Server time of the share in progress, saved as the cooldown start once the share succeeds
	private string shareDate;


	 // Function show free coin label
    public void ShowGetFreeCoinLabel(int amountOfCoin, string fromText) {
        earnCoinLabel.text = "You earned " + amountOfCoin + " coin from " + fromText;
    }

    // Function show earn unsupport label
    private void ShowUnsupportLabel() {
        earnCoinLabel.text = "Only supported in mobile version!";
    }

	// Use this for initialization
	void Start () {
		GoogleMobileAd.Init();
		
	}

	// Share video
	public void ShareGame() {
		GoogleAnalytics.Client.SendEventHit("Reward", "ShareGame", "ShareGame", -1, false);
		earnCoinLabel.text = "Please wait ...";
		// The coroutine is started by its method name as a string, so renaming CheckShare means
		// changing this string too.
		StartCoroutine("CheckShare");
	}

	private IEnumerator CheckShare() {
		// Cooldowns are measured against this server time, not the device clock.
		WWW www = new WWW("https://selbero.example/gettime.php");
		yield return www;
		if(www.text.Length != 0) {
			// ParseExact throws a FormatException unless the body is exactly in "yyyy-MM-dd
			// HH:mm:ss" form.
			DateTime myDate = DateTime.ParseExact(www.text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); 
			
			if(!ES2.Exists("Core.dll?tag=BONUS_SHARE_FB_DIR")) {
				// ToString("s") puts a T between date and time, and replacing it with a space
				// gives the same format ParseExact reads back. The value is only kept in shareDate
				// here and is written to ES2 in ShareCallback once the share succeeds.
				shareDate = myDate.ToString("s").Replace("T", " ");
				ShareFB();
			} else {
				
				DateTime lastLogin = DateTime.ParseExact(ES2.Load<string>("Core.dll?tag=BONUS_SHARE_FB_DIR"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); 
				TimeSpan diff = myDate - lastLogin;
				
				if(diff.TotalSeconds >= shareFBTime) {

					shareDate = myDate.ToString("s").Replace("T", " ");
					ShareFB();
				} else {
					// Example: with shareFBTime 3600 and 1500 seconds since the last share, 2100
					// seconds go to LIB.getTimeFromSecond. Convert.ToInt32 rounds TotalSeconds to
					// the nearest whole number.
					earnCoinLabel.text = "Share Button is disabled until " + LIB.getTimeFromSecond(shareFBTime - Convert.ToInt32(diff.TotalSeconds));
				}
			}
		} else {
			earnCoinLabel.text = "No internet connection!";
		}

	}

	/// <summary>
	/// The shared link is GameController's store URL for the running platform. In the editor or on
	/// other platforms, only the unsupported label is shown and nothing is rewarded.
	/// </summary>
	private void ShareFB() {

		if(Application.platform == RuntimePlatform.Android)
        {
            FB.ShareLink(new System.Uri(GameController.gameCTL.android_URL), "You have to try, this game is awesome!",
            "Keep calm and become the king of Sea Fish Shooter", null, ShareCallback);
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            FB.ShareLink(new System.Uri(GameController.gameCTL.iOS_URL), "You have to try, this game is awesome!",
            "Keep calm and become the king of Sea Fish Shooter", null, ShareCallback);
        }
        else
        {
            ShowUnsupportLabel();
        }
	}

	void ShareCallback(IShareResult result)
    {
        // Coins and the cooldown start apply only to a share with no error that was not cancelled.
        // Otherwise nothing is saved, the user can retry at once, and the label keeps "Please wait
        // ...".
        if (result.Error == null && !result.Cancelled)
        {
			ShowGetFreeCoinLabel(shareFBCoin, "Share FB");
			GameController.currentCoin += shareFBCoin;
			GameController.gameCTL.SaveCoinAndShellExpStrength();
			ES2.Save(shareDate, "Core.dll?tag=BONUS_SHARE_FB_DIR");

        }
    }

	//Get page
	public void LikeFBPage() {
		GoogleAnalytics.Client.SendEventHit("Reward", "LikeFBPage", "LikeFBPage", -1, false);
		// Only the key's existence is checked; the stored value is never read.
		if(ES2.Exists("Core.dll?tag=BONUS_LIKE_PAGE_DIR")) {
			earnCoinLabel.text = "You've already liked FB Page!";
		} else {
			StartCoroutine("StartLikeFBPage");
		}
	}

	private IEnumerator StartLikeFBPage() {
		WWW www = new WWW("https://selbero.example/gettime.php");
		yield return www;

		if(www.text.Length != 0) {
			Application.OpenURL(pageURL);
			
			// Simulate coin bonus
			ES2.Save(true, "Core.dll?tag=BONUS_LIKE_PAGE_DIR");

			ShowGetFreeCoinLabel(likeFBCoin, "like FB page");
			GameController.currentCoin += likeFBCoin;
			GameController.gameCTL.SaveCoinAndShellExpStrength();
		} else {
			earnCoinLabel.text = "No internet connection!";
		}
	}


	//Get rate app
	public void RateApp() {
		GoogleAnalytics.Client.SendEventHit("Reward", "RateApp", "RateApp", -1, false);
		if(ES2.Exists("Core.dll?tag=BONUS_RATE_APP_DIR")) {
			earnCoinLabel.text = "You've already rated App!";
		} else {
			StartCoroutine("StartRateApp");
		}
	}

	private IEnumerator StartRateApp() {
		WWW www = new WWW("https://selbero.example/gettime.php");
		yield return www;
		if(www.text.Length != 0) {
			// On platforms other than Android and iPhone, no URL opens, but the flag and the coins
			// below still apply.
			if(Application.platform == RuntimePlatform.Android) {
				Application.OpenURL(android_URL);
			} else if(Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL(iOS_URL);
			}
			
			ES2.Save(true, "Core.dll?tag=BONUS_RATE_APP_DIR");

			ShowGetFreeCoinLabel(rateCoin, "rating app");
			GameController.currentCoin += rateCoin;
			GameController.gameCTL.SaveCoinAndShellExpStrength();
		} else {
			earnCoinLabel.text = "No internet connection!";
		}
	}

	//Get more games
	
	public void MoreGame() {
		GoogleAnalytics.Client.SendEventHit("Reward", "MoreGame", "MoreGame", -1, false);
		earnCoinLabel.text = "Please wait ...";
		StartCoroutine("StartMoreGame");
	}

	private IEnumerator StartMoreGame () {
		WWW www = new WWW("https://selbero.example/gettime.php");
		yield return www;
		if(www.text.Length != 0) {
			DateTime myDate = DateTime.ParseExact(www.text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); 
			
			if(!ES2.Exists("Core.dll?tag=BONUS_MORE_GAME_DIR")) {
				// OpenMoreGame credits the coins before the timestamp is saved on the next line.
				OpenMoreGame();
				ES2.Save(myDate.ToString("s").Replace("T", " "), "Core.dll?tag=BONUS_MORE_GAME_DIR");
			} else {
				
				DateTime lastLogin = DateTime.ParseExact(ES2.Load<string>("Core.dll?tag=BONUS_MORE_GAME_DIR"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); 
				TimeSpan diff = myDate - lastLogin;
				
				if(diff.TotalSeconds >= moreGameTime) {
					OpenMoreGame();
					ES2.Save(myDate.ToString("s").Replace("T", " "), "Core.dll?tag=BONUS_MORE_GAME_DIR");
				} else {
					earnCoinLabel.text = "More game is disabled until " + LIB.getTimeFromSecond(moreGameTime - Convert.ToInt32(diff.TotalSeconds));
				}
			}
		} else {
			earnCoinLabel.text = "No internet connection!";
		}
	}

	/// <summary>
	/// Coins are credited and saved before the store opens. On platforms other than Android and
	/// iPhone, only the coins are granted.
	/// </summary>
	private void OpenMoreGame () {
		GameController.currentCoin += moreGameCoin;
		GameController.gameCTL.SaveCoinAndShellExpStrength();
		
		if(Application.platform == RuntimePlatform.Android) {
			Application.OpenURL(GameController.gameCTL.android_Store_URl);
		} else if(Application.platform == RuntimePlatform.IPhonePlayer) {
			Application.OpenURL(GameController.gameCTL.iOS_Store_URL);
		}
		
	}

	//Watch video
	
	public void WatchVideo() {
		GoogleAnalytics.Client.SendEventHit("Reward", "WatchVideo", "WatchVideo", -1, false);
		earnCoinLabel.text = "Please wait ...";
		StartCoroutine("StartWatchVideo");
	}

	private IEnumerator StartWatchVideo () {
		WWW www = new WWW("https://selbero.example/gettime.php");
		yield return www;
		if(www.text.Length != 0) {
			DateTime myDate = DateTime.ParseExact(www.text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); 
			
			if(!ES2.Exists("Core.dll?tag=BONUS_WATCH_VIDEO_DIR")) {

				OpenVideo();
				ES2.Save(myDate.ToString("s").Replace("T", " "), "Core.dll?tag=BONUS_WATCH_VIDEO_DIR");
			} else {
				
				DateTime lastLogin = DateTime.ParseExact(ES2.Load<string>("Core.dll?tag=BONUS_WATCH_VIDEO_DIR"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); 
				TimeSpan diff = myDate - lastLogin;
				
				if(diff.TotalSeconds >= videoTime) {

					OpenVideo();
					ES2.Save(myDate.ToString("s").Replace("T", " "), "Core.dll?tag=BONUS_WATCH_VIDEO_DIR");
				} else {
					// Unlike share and more games, the wait here is shown as raw seconds rather
					// than being formatted by LIB.getTimeFromSecond.
					earnCoinLabel.text = "Video is enable in " + (videoTime - Convert.ToInt32(diff.TotalSeconds)) + " seconds";
				}
			}
		} else {
			earnCoinLabel.text = "No internet connection!";
		}
		
	}

	/// <summary>
	/// The coins are credited and saved before ShowVideoAds is called.
	/// </summary>
	private void OpenVideo () {
		ShowGetFreeCoinLabel(videoCoin, "watch video");
		GameController.currentCoin += videoCoin;
		GameController.gameCTL.SaveCoinAndShellExpStrength();
		GameController.gameCTL.ShowVideoAds();
		
	}
}
