/*
 * Forwards trigger enter and exit events from a fish's child sprite object to the FishController
 * found on it or its parents, so contacts on the child count as hits on the fish.
 */
using UnityEngine;

public class NormalFishSpriteController : MonoBehaviour {
    FishController fishController;
	// Use this for initialization
	void Start () {
        fishController = transform.GetComponentInParent<FishController>();
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Looked up again if still null, so forwarding does not depend on Start having run.
        if (fishController == null)
        {
            fishController = transform.GetComponentInParent<FishController>();
        }
        fishController.OnTriggerEnter2D(other);
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (fishController == null)
        {
            fishController = transform.GetComponentInParent<FishController>();
        }
        fishController.OnTriggerExit2D(other);
    }
}
