// Stand-in for NGUI's widgets and helpers: UIWidget, UILabel, UISprite, UIPanel, UIGrid, UIScrollView, NGUITools, RealTime.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public int width, height;
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName;
	public float fillAmount = 1;
}

public class UIPanel : MonoBehaviour {
	public float height;
}

public class UIGrid : MonoBehaviour {
	public float cellWidth;

	/// <summary>
	/// Active children go in one row at cellWidth steps; NGUI's UIGrid also applies arrangement,
	/// cellHeight, maxPerLine and pivot.
	/// </summary>
	public void Reposition() {
		int n = 0;
		for (int i = 0; i < transform.childCount; i++) {
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) t.localPosition = new Vector3(cellWidth * n++, 0, 0);
		}
	}
}

public class UIScrollView : MonoBehaviour {
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public Movement movement;
	public UIWidget.Pivot contentPivot;

	// Nothing is scrolled or clipped here.
	public void ResetPosition() { }
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
}

public static class RealTime {
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
