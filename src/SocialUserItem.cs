/// <summary>
/// Một dòng của bảng xếp hạng.
/// </summary>
public class SocialUserItem {
	public string name;
	public string id;
	public int score;
	public bool isMe;															//Dòng của chính người chơi
	public string pictureURL;
	public string profileURL;

	/// <summary>
	/// Takes every field as given, with no checks; null strings stay null.
	/// </summary>
	public SocialUserItem(string _name, string _id, int _score, bool _isMe, string _pictureURL, string _profileURL) {
		name = _name;
		id = _id;
		score = _score;
		isMe = _isMe;
		pictureURL = _pictureURL;
		profileURL = _profileURL;
	}
}
