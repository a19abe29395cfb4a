using UnityEngine;

/// <summary>
/// Hiện tên và điểm của người chơi trên bảng xếp hạng.
/// </summary>
public class UserInfoController : MonoBehaviour {

	public SocialUserItem userInfo;

	public UILabel nameLabel;
	public UILabel scoreLabel;

	public void SetUserInfo() {
		nameLabel.text = userInfo.name;
		scoreLabel.text = userInfo.score + "";
	}
}
