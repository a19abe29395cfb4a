/*
 * Holds shared string constants, a few fixed numbers, and two static helpers that turn a count of
 * seconds into padded text. getTimeFromSecond gives the wall-clock time a number of seconds from
 * now. formatTimeSecond splits a duration into hours, minutes and seconds. Neither helper touches
 * any state, so either can be called at any time.
 */
using UnityEngine;
using System;

public class LIB : MonoBehaviour 
{	
	/// <summary>
	/// Tag names kept as plain strings. No code in this file reads them.
	/// </summary>
	public const string BACKGROUND_TAG = "BACKGROUND";
	public const string FISH_TAG = "FISH";
	public const string BULLET_TAG = "BULLET";
	public const string UI_ROOT_TAG = "UI_ROOT";
	public const string PLUS_WEAPON_BUTTON_TAG = "PLUS_WEAPON_BUTTON";
	public const string SPIDE_TAG = "SPIDE";
	public const string COIN_AREA_TAG = "COIN_AREA";
	public const string BOMB_RANGE_TAG = "BOMB_RANGE";
	public const string BREAD_RANGE_TAG = "BREAD_RANGE";
	public const string LIGHTING_RANGE_TAG = "LIGHTING_RANGE";
	public const string BREAD_EFFECT_TAG = "BREAD_EFFECT";
	public const string SPECIAL_WEAPON_TAG = "SPECIAL_WEAPON";
	public const string OUT_OF_AREA_TAG = "OUT_OF_AREA";

	/// <summary>
	/// Each key has the form "Core.dll?tag=NAME", one per stored value. This file defines them but
	/// never reads them.
	/// </summary>
	public const string ACTIVE_WEAPON_LIST_DIR = "Core.dll?tag=ACTIVE_WEAPON_LIST_DIR";
	public const string CURRENT_WEAPON_INDEX_DIR = "Core.dll?tag=CURRENT_WEAPON_INDEX_DIR";
	public const string FIRST_TIME_INSTALLED = "Core.dll?tag=FIRST_TIME_INSTALLED";
	public const string LEVEL_ID_DIR = "Core.dll?tag=LEVEL_ID_DIR";
	public const string COIN_DIR = "Core.dll?tag=COIN_DIR";
	public const string SHELL_DIR = "Core.dll?tag=SHELL_DIR";
	public const string BOMB_DIR = "Core.dll?tag=BOMB_DIR";
	public const string LIGHTING_DIR = "Core.dll?tag=LIGHTING_DIR";
	public const string BREAD_DIR = "Core.dll?tag=BREAD_DIR";
	public const string MISSION_INDEX_DIR = "Core.dll?tag=MISSION_INDEX_DIR";
	public const string MISSION_STATUS_DIR = "Core.dll?tag=MISSION_STATUS_DIR";
	public const string DIARY_DIR = "Core.dll?tag=DIARY_DIR";
	public const string STRENGTH_DIR = "Core.dll?tag=STRENGTH_DIR";
	public const string EXP_DIR = "Core.dll?tag=EXP_DIR";
	public const string BONUS_TIME_DIR = "Core.dll?tag=BONUS_TIME_DIR";
	public const string BONUS_SHARE_FB_DIR = "Core.dll?tag=BONUS_SHARE_FB_DIR";
	public const string AUDIO_VOLUME_DIR = "Core.dll?tag=AUDIO_VOLUME_DIR";
	public const string BONUS_LIKE_PAGE_DIR = "Core.dll?tag=BONUS_LIKE_PAGE_DIR";
	public const string BONUS_RATE_APP_DIR = "Core.dll?tag=BONUS_RATE_APP_DIR";
	public const string BONUS_MORE_GAME_DIR = "Core.dll?tag=BONUS_MORE_GAME_DIR";
	public const string BONUS_WATCH_VIDEO_DIR = "Core.dll?tag=BONUS_WATCH_VIDEO_DIR";
	public const string BONUS_INVITE_FRIEND_DIR = "Core.dll?tag=BONUS_INVITE_FRIEND_DIR";
	public const string BONUS_LOGIN_FB_DIR = "Core.dll?tag=BONUS_LOGIN_FB_DIR";
	public const string BONUS_TIME_COUNTER_DIR = "Core.dll?tag=BONUS_TIME_COUNTER_DIR";
	public const string NOTIFICATION_ENABLE_DIR = "Core.dll?tag=NOTIFICATION_ENABLE_DIR";
	public const string RATE_APP_DIR = "Core.dll?tag=RATE_APP_DIR";
	
	public const string CHECK_TIME_URL = "https://selbero.example/gettime.php";
	public const string CHECK_IP_URL = "https://www.selbero.example/checkip.php";

	public const bool DEBUG = false;

	/// <summary>
	/// Also used as the number of seconds per hour in formatTimeSecond, so changing it changes that
	/// split too.
	/// </summary>
	public const int dailyBonusTime = 3600;
	public const float MAX_BONUS_TIMER = 1800.0f;

	public static string getTimeFromSecond(int secs)
	{
		// Adds the offset to the local clock and keeps only the time of day. For example, at
		// 09:58:30 with secs 120 the result is "10:00:30".
		DateTime dt = DateTime.Now.AddSeconds(secs);
		// Pads each part below 10 with a leading zero, so every field is two digits.
		string hourStr = ((dt.Hour >= 10) ? "" + dt.Hour : "0" + dt.Hour);
		string minStr = ((dt.Minute >= 10) ? "" + dt.Minute : "0" + dt.Minute);
		string secStr = ((dt.Second >= 10) ? "" + dt.Second : "0" + dt.Second); 
		
		return "" + hourStr + ":" + minStr + ":" + secStr;
	}

	public static string formatTimeSecond(int secs)
	{
		string hourStr = string.Empty;		
		string minStr = string.Empty;		
		string secStr = string.Empty;

		// Whole hours. A value of 100 or more prints with three or more digits, since padding only
		// adds a zero for values up to 9.
		int numberHour = secs / dailyBonusTime;
		hourStr = "" + numberHour;
		if(numberHour <= 9)
		{
			hourStr = "0" + hourStr;
		}

		// The remainder after whole hours, split into minutes and seconds. For example, 3725 gives
		// 1 hour, 125 % 3600 / 60 = 2 minutes and 125 % 60 = 5 seconds, which prints as
		// "01H:02M:05S".
		int numberMin = (secs % dailyBonusTime) / 60;
		minStr = "" + numberMin;
		if(numberMin <= 9)
		{
			minStr = "0" + minStr;
		}

		int numberSec = (secs % dailyBonusTime) % 60;
		secStr = "" + numberSec;
		if(numberSec <= 9)
		{
			secStr = "0" + secStr;
		}
		
		return "" + hourStr + "H:" + minStr + "M:" + secStr + "S";
	}
}
