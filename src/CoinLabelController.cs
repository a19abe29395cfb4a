using UnityEngine;

public class CoinLabelController : MonoBehaviour {
	
	public UILabel uiLabel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetCoinLabel(string text) {
		uiLabel.text = text;
	}

	/// <summary>
	/// Removes the label's whole object.
	/// </summary>
	public void DestroyLabel() {
		Destroy (gameObject);
	}
}
