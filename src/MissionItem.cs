/*
 * Holds the serializable settings for one mission: the fish prefab to catch, how many, and the
 * shell and coin rewards.
 */
using UnityEngine;

[System.Serializable]
public class MissionItem 
{
	public GameObject fishPrefab;
	public int amountOfFish;
	public int gainShell;
	public int gainCoin;   
}
