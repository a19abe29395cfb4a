/*
 * Switches the game language through I2 Localization and marks the active language's button in the
 * settings dialog. SetEnglish and SetVietnamese change the language only if it exists.
 * UpdateDialog repaints the buttons to match the current language, for example when the dialog
 * opens. The active language is shown in gray and the other in white.
 */
using UnityEngine;
using I2.Loc;

public class SettingDialogController : MonoBehaviour 
{
	public UIButton englishButton;
	public UIButton vietnameseButton;
	// Use this for initialization

	void Start() 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	public void SetEnglish()
	{
		// If the language is missing, neither the language nor the buttons change.
		if(LocalizationManager.HasLanguage("English"))
		{
			LocalizationManager.CurrentLanguage = "English";
			HandleUIEnglish();
		}
	}
	
	
	public void SetVietnamese()
	{
		if(LocalizationManager.HasLanguage("Vietnamese"))
		{
			LocalizationManager.CurrentLanguage = "Vietnamese";
			HandleUIVietnamese();
		}
	}


	public void UpdateDialog()
	{
		// For any language other than these two, the button colors are left as they were.
		switch(LocalizationManager.CurrentLanguage)
		{
		case "Vietnamese":
			HandleUIVietnamese();
			break;
			
		case "English":
			HandleUIEnglish();
			break;
		}
	}

	private void HandleUIEnglish()
	{
		// Sets both the normal and the hover color, so hovering does not bring back the old tint.
		englishButton.defaultColor = Color.gray;
		englishButton.hover = Color.gray;
		// Each button needs a child named "Label" with a UISprite on it, or this line fails.
		englishButton.gameObject.transform.FindChild("Label").GetComponent<UISprite>().color = Color.gray;

		vietnameseButton.defaultColor = Color.white;
		vietnameseButton.hover = Color.white;
		vietnameseButton.gameObject.transform.FindChild("Label").GetComponent<UISprite>().color = Color.white;

		// Applies the new colors at once rather than waiting for the button's next state change.
		englishButton.UpdateColor(true);
		vietnameseButton.UpdateColor(true);
	}

	private void HandleUIVietnamese()
	{
		englishButton.defaultColor = Color.white;
		englishButton.hover = Color.white;
		englishButton.gameObject.transform.FindChild("Label").GetComponent<UISprite>().color = Color.white;

		vietnameseButton.defaultColor = Color.gray;
		vietnameseButton.hover = Color.gray;
		vietnameseButton.gameObject.transform.FindChild("Label").GetComponent<UISprite>().color = Color.gray;	

		englishButton.UpdateColor(true);
		vietnameseButton.UpdateColor(true);
	}
}
