/*
 * Four seconds of real time after it appears, this effect restarts every FISH-tagged object that
 * has a FishController, clears its isBreadEffect flag, and destroys itself.
 */
using UnityEngine;

public class BreadEffectController : MonoBehaviour {

	public FishController fishController { get; set;}
	private float timeCounter;
	private float timeDelay = 4.0f;

	bool isEndCounter() {
		return (timeCounter -= RealTime.deltaTime) <= 0.0f;
	}

	// Use this for initialization
	void Start () {
		timeCounter = timeDelay;
		
		GameObject[] effect = GameObject.FindGameObjectsWithTag("BREAD_EFFECT");
		for (int i=0; i<effect.Length;i++) {
			// Only BREAD_EFFECT objects at a different position are removed, so this object and
			// any at the same spot stay.
			if(effect[i].transform.position != transform.position){
				Destroy(effect[i]);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isEndCounter()){
			GameObject[] fish = GameObject.FindGameObjectsWithTag("FISH");
			for(int i=0;i<fish.Length;i++){
				if(fish[i].GetComponent<FishController>() == null){
					continue;
				}
				fish[i].GetComponent<FishController>().StartMoving();
				fish[i].GetComponent<FishController>().isBreadEffect = false;
			}
			Destroy(gameObject);
		}
	}

}
