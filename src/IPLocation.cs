using System;

/// <summary>
/// Kết quả của checkip.php, đọc bằng JsonUtility.
/// </summary>
[Serializable]
public class IPLocation {
	public string country_code;
}
