using UnityEngine;

public class MissionNotification : MonoBehaviour 
{
	public UISprite uiSprite;
	public UILabel coinLabel;
	public UILabel shellLabel;

	// Use this for initialization
	void Start() 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Sets the sprite and reward labels before starting the shared notification tween.
	/// </summary>
	public void Play(string fishSprite, int gainCoin, int gainShell)
	{
		uiSprite.spriteName = fishSprite;
		coinLabel.text = "+" + gainCoin;
		shellLabel.text = "+" + gainShell;

		GetComponent<NotificationUIController>().Play();
	}
}
