/*
 * Slides a notification panel in with Play and back out some time after PlayReverse. Start copies
 * the tween endpoints from two marker objects. PlayReverse arms a countdown that Update checks
 * before running the tween backwards once.
 */
using UnityEngine;

public class NotificationUIController : MonoBehaviour 
{
	private UIPlayTween uiPlayTween;
	public GameObject fromPosition;
	public GameObject toPosition;
	private TweenPosition tweenPosition;

	private float timeCounter = 0;
	/// <summary>
	/// The countdown's start value. It is counted down in fixed per-frame steps, not in seconds.
	/// </summary>
	private float TIME_COUNTER = 2.5f;
	public bool isStartReverse = false;

	// Use this for initialization
	void Start () 
	{
		uiPlayTween = GetComponent<UIPlayTween>();
		// Lets the tween restart from its beginning when it is replayed after the object was
		// disabled.
		uiPlayTween.resetIfDisabled = true;

		tweenPosition = GetComponent<TweenPosition>();
		tweenPosition.from = fromPosition.transform.localPosition;
		tweenPosition.to = toPosition.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isStartReverse && canPlayReverse())
		{
			uiPlayTween = GetComponent<UIPlayTween>();

			uiPlayTween.Play(false);

			isStartReverse = false;
		}
	}

	public void Play()
	{
		uiPlayTween = GetComponent<UIPlayTween>();
		uiPlayTween.Play(true);
	}

	private bool canPlayReverse()
	{
		// Subtracts a fixed 0.015 per frame whatever the frame time. A start of 2.5 therefore
		// needs about 167 frames, roughly 2.8 seconds at 60 fps.
		return (timeCounter -= 0.015f) <= 0;
	}

	/// <summary>
	/// Calling this again before the reverse plays restarts the countdown. Play does not cancel a
	/// pending reverse.
	/// </summary>
	public void PlayReverse()
	{
		isStartReverse = true;
		timeCounter = TIME_COUNTER;
	}
}
