/*
 * Sets up the leaderboard dialog for the Facebook login state. When logged in, it calls
 * FM.fm.SetScore, shows the invite-reward panel with GameController.gainInvitedCoin in NGUI colour
 * markup and hides both Facebook buttons. When logged out, it shows the login button and the
 * login-reward panel, and fills the local user card. The congratulation and error objects are
 * hidden in both cases.
 */
using UnityEngine;
using Facebook.Unity;

public class LeaderBoardController : MonoBehaviour {

    public UserInfoController userInfoController;


    public UILabel gainInviteLabel;

	public UILabel gainLoginLabel;

	public GameObject gainLoginGO;

    public GameObject gainInviteGO;

	public GameObject congratsGO;

	public GameObject errorGo;

    public GameObject facebookLoginButton;

    public GameObject facebookInviteButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void UpdateDialogInfo() {
		if(FB.IsLoggedIn) {
			FM.fm.SetScore();
			
			gainLoginGO.SetActive(false);
            gainInviteGO.SetActive(true);
			congratsGO.SetActive(false);
			errorGo.SetActive(false);

			gainInviteLabel.text = "[f4ea00]" + GameController.gainInvitedCoin + "[-]";

            facebookLoginButton.SetActive(false);
            facebookInviteButton.SetActive(false);

		} else {
			facebookLoginButton.SetActive(true);
            facebookInviteButton.SetActive(false);

			gainLoginGO.SetActive(true);
			gainInviteGO.SetActive(false);
			congratsGO.SetActive(false);
			errorGo.SetActive(false);

			// The logged-out card is labelled "YOU" and carries the current total EXP from
			// GameController.
			userInfoController.userInfo = new SocialUserItem("YOU", string.Empty, GameController.gameCTL.getCurrentTotalEXP(), true, string.Empty, string.Empty);
			userInfoController.SetUserInfo();
			
			gainLoginLabel.text = "[f4ea00]" + GameController.gainLoginFBCoin + "[-]";
		}
	}
}
