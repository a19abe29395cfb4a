/*
 * Spawns one instance of each firework prefab at a random point within ±padding on x and y, with z
 * at 0. Pressing Space plays the bomb sound and fires them.
 */
using UnityEngine;

public class FireworkManager : MonoBehaviour {

	public float padding;
	public GameObject[] fireworkObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
			SoundController.soundCTL.Bomb();
			FireInTheHole();
		}
	}

	public void FireInTheHole(){
		for(int i=0;i< fireworkObject.Length;i++){
			GameObject effect = Instantiate(fireworkObject[i]);
			effect.transform.position = new Vector3(Random.Range(-padding,padding),Random.Range(-padding,padding),0);
		}
	}
}
