using UnityEngine;

public class FreeCoinDialogController : MonoBehaviour {

	public UILabel freeCoinLabel;
	
	public GameObject notificationLabelGO; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Update values
	public void UpdateValue() {
		freeCoinLabel.text = "+" + GameController.gainCoinAfterLongTime + string.Empty;
		
		// The hint shows only while the notification key has never been saved, whatever value it
		// would hold.
		if(!ES2.Exists("Core.dll?tag=NOTIFICATION_ENABLE_DIR")) {
			
			notificationLabelGO.SetActive(true);
		} else {
			
			notificationLabelGO.SetActive(false);
		}
	}
}
