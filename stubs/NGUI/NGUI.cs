// Stand-in for the NGUI package (UILabel, UISprite, TweenColor, NGUITools): only what the project calls.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class TweenColor : MonoBehaviour {
	public Color from = Color.white, to = Color.white, color = Color.white;
	public float duration = 1;

	void Update () { color = Color.Lerp(from, to, Mathf.PingPong(Time.realtimeSinceStartup / duration, 1)); }
}

public static class NGUITools {
	public static void SetActive (GameObject go, bool state) { go.SetActiveRecursively(state); }
}
