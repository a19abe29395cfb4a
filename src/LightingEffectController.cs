/*
 * Holds a fish for four seconds of unscaled time. It then calls StartMoving on that fish and
 * destroys its own object.
 */
using UnityEngine;

public class LightingEffectController : MonoBehaviour 
{
	private float timeCounter = 0;
	private float timeDelay = 4.0f;

	public FishController fishController
	{
		get;
		set;
	}

	private bool isEndCounter()
	{
		return (timeCounter -= RealTime.deltaTime) <= 0;
	}

	// Use this for initialization
	void Start() 
	{
		// Starts the countdown at timeDelay, 4 seconds.
		timeCounter = timeDelay;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The creator must assign fishController before the first Update. If it is unset, or the
		// fish's object is gone, this effect destroys itself at once.
		if(fishController == null)
		{
			Destroy(this.gameObject);
			return;
		}

		if(isEndCounter())
		{
			fishController.StartMoving();
			Destroy(this.gameObject);
		}
	}
}
