// Stand-in for the NGUI package (UILabel, UISprite, TweenColor, NGUITools): only what the project calls.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class TweenColor : MonoBehaviour {
}

public static class NGUITools {
	public static void SetActive (GameObject go, bool state) { go.SetActiveRecursively(state); }
}
