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
