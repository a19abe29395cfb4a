/*
 * Holds the serializable settings for one level: experience and strength amounts, rates, coin and
 * shell rewards, a background object and the fish that level uses.
 */
using UnityEngine;

[System.Serializable]
public class LevelItem 
{
	public int expAmount;
	public int gainShell;
	public int gainCoin;
	public int strengthAmount;
	public float strengthRate;
	public float killFishRate;
	public int gainCoinAfterShortTime;
	public int gainCoinAfterLongTime;
	public GameObject background;
	public FishItem[] fishList;
}
