/*
 * Plays the logo text's slide-in and loads the "MainPlay" scene when StartGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoController : MonoBehaviour 
{
	public GameObject textLogo;

	public GameObject fromPoint;
	public GameObject toPoint;

	// Use this for initialization
	void Start() 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void StartTextTween()
	{
		textLogo.SetActive(true);
		// The tween's endpoints are copied from the local positions of two marker objects, so
		// moving the markers moves the animation.
		textLogo.GetComponent<TweenPosition>().to = toPoint.transform.localPosition;
		textLogo.GetComponent<TweenPosition>().from = fromPoint.transform.localPosition;
	}

	public void StartGame()
	{
		SceneManager.LoadScene("MainPlay");
	}
}
