using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// Facebook manager, nằm trên dialog bảng xếp hạng.
/// </summary>
public class FM : MonoBehaviour {

	public static FM fm;

	void Awake () {
		fm = this;
	}

	/// <summary>
	/// Đăng nhập Facebook từ nút trên dialog; lần đăng nhập đầu tiên được thưởng coin.
	/// </summary>
	public void Login() {
		FB.LogInWithReadPermissions(new List<string>() { "public_profile", "user_friends" }, LoginCallback);
	}

	private void LoginCallback(ILoginResult result) {
		if (result.Error == null && !result.Cancelled) {
			if (!ES2.Exists(LIB.BONUS_LOGIN_FB_DIR)) {
				GameController.currentCoin += GameController.gainLoginFBCoin;
				GameController.gameCTL.SaveCoinAndShellExpStrength();
				ES2.Save(true, LIB.BONUS_LOGIN_FB_DIR);
			}
			GetComponent<LeaderBoardController>().UpdateDialogInfo();
		}
	}

	/// <summary>
	/// Gửi tổng EXP của người chơi làm điểm lên Facebook.
	/// </summary>
	public void SetScore() {
		Dictionary<string, string> scoreData = new Dictionary<string, string>();
		scoreData["score"] = GameController.gameCTL.getCurrentTotalEXP() + "";
		FB.API("/me/scores", HttpMethod.POST, SetScoreCallback, scoreData);
	}

	private void SetScoreCallback(IGraphResult result) {
		Debug.Log("SetScore: " + result.RawResult);
	}
}
