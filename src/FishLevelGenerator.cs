/*
 * Every repeatTime seconds of real time, spawns fish of one prefab at a spawn point picked at
 * random from GameController. Normal fish are topped up so the list holds amountOfFish live
 * objects. A special prefab spawns a full group only when this list is empty and the shared
 * isSpecialFishAppear flag is clear, and it then sets that flag.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FishItem {
	public GameObject fishPrefab;
	public int amountOfFish = 8;
	public float repeatTime = 5f;
}

public class FishLevelGenerator : MonoBehaviour {

	public GameObject fishPrefab;
	public float repeatTime;
	public int amountOfFish;
	public List<GameObject> fishList;
	
	private float timeCounter;
	
	bool isEndCounter() {
		return (timeCounter -= RealTime.deltaTime) <= 0.0f;
	}
	
	// Use this for initialization
	void Start () {
		timeCounter = repeatTime;
	}
	
	// Update is called once per frame
	void Update () {
		if(isEndCounter()) {
			AddMoreFish();
			timeCounter = repeatTime;
		}
	}
	
	public void AddMoreFish(){
 		// The integer Random.Range excludes its upper bound, so every index it returns is within
 		// the array.
 		Vector3 position = GameController.gameCTL.generateFishPositionList[Random.Range(0,GameController.gameCTL.generateFishPositionList.Length)].transform.position;
		int amountDif = 0;
		if(!fishPrefab.GetComponent<FishController>().isNormalFish){			
			// Once this generator has spawned a special group, this check stops it from spawning
			// another.
			if(fishList != null && fishList.Count > 0){
				return;
			}
			if(!GameController.gameCTL.isSpecialFishAppear){
				GameController.gameCTL.isSpecialFishAppear = true;
				fishList = new List<GameObject>();
				for(int i=0;i<amountOfFish;i++){
					fishList.Add((GameObject) Instantiate(fishPrefab,position,Quaternion.identity));
				}
			}
		}else {
			if(fishList != null){
				for(int i=0;i< fishList.Count;i++){
					// Destroyed GameObjects compare equal to null, and i-- rechecks the element
					// that shifted into this slot.
					if(fishList[i] == null){
						fishList.RemoveAt(i);
						i--;
					}
				}
				
				// For example, amountOfFish 8 with 5 survivors spawns 3 new fish, and a negative
				// difference spawns none.
				amountDif = amountOfFish - fishList.Count;
				for(int i=0;i<amountDif;i++){
					fishList.Add((GameObject) Instantiate(fishPrefab,position,Quaternion.identity));
				}
			}else {
				fishList = new List<GameObject>();
				for(int i=0;i<amountOfFish;i++){
					fishList.Add((GameObject) Instantiate(fishPrefab,position,Quaternion.identity));
				}
			}
		}
	}
}
