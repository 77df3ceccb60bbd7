// Stand-in for the EZGUI package (texts, sprites, buttons, toggles, scroll list, pointer input): only what the project calls.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using E = POINTER_INFO.INPUT_EVENT;

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public struct POINTER_INFO {
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, MOVE_OFF, RELEASE_OFF, DRAG }
	public INPUT_EVENT evt;
}

public class SpriteRoot : MonoBehaviour {
	public float width = 1, height = 1;

	protected virtual void Awake () { Need(gameObject); }

	internal static MeshFilter Need (GameObject go) {
		if (!go.GetComponent<MeshRenderer>()) go.AddComponent<MeshRenderer>();
		MeshFilter f = go.GetComponent<MeshFilter>();
		return f ? f : go.AddComponent<MeshFilter>();
	}
}

public class SimpleSprite : SpriteRoot {
}

public class SpriteText : MonoBehaviour {
	static Regex tags = new Regex(@"\[#[0-9A-Fa-f]{6,8}\]|RGBA\([^)]*\)");
	public string text = "";
	public Color color = Color.white;
	public float characterSize = 1, characterSpacing = 1, lineSpacing = 1.1f;
	public TextAsset font;

	void Awake () { CalcSize(); }

	public string Text { get { return text; } set { text = value; CalcSize(); } }
	public string PlainText { get { return tags.Replace(text, ""); } }
	public void SetColor (Color c) { color = c; }
	public void SetLineSpacing (float s) { lineSpacing = s; CalcSize(); }
	public void SetCharacterSize (float s) { characterSize = s; CalcSize(); }

	public void SetFont (TextAsset f, Material m) {
		font = f;
		renderer.sharedMaterial = m;
		CalcSize();
	}

	public void CalcSize () {
		string[] lines = PlainText.Split('\n');
		int n = 0;
		foreach (string l in lines) n = Mathf.Max(n, l.Length);
		MeshFilter f = SpriteRoot.Need(gameObject);
		if (!f.sharedMesh) f.sharedMesh = new Mesh();
		// Only the bounds of an empty mesh are set here, sized from the longest line's character
		// count. EZGUI's SpriteText builds glyph quads from the font, but this stub draws no text.
		f.sharedMesh.bounds = new Bounds(Vector3.zero, new Vector3(n * characterSize * characterSpacing, characterSize * (1 + (lines.Length - 1) * lineSpacing), 0));
	}
}

public class AutoSpriteControlBase : SpriteRoot {
	public SpriteText spriteText;
	EZInputDelegate inputDelegate;

	public void AddInputDelegate (EZInputDelegate d) { inputDelegate += d; }
	public void RemoveInputDelegate (EZInputDelegate d) { inputDelegate -= d; }

	protected bool Hit { get { return gameObject.active && (!collider || collider.enabled); } }

	public virtual void OnInput (ref POINTER_INFO ptr) {
		if (Hit && inputDelegate != null) inputDelegate(ref ptr);
	}

	protected void UseStateLabel (string[] labels, int i) {
		if (i < labels.Length && !string.IsNullOrEmpty(labels[i]) && spriteText) spriteText.Text = labels[i];
	}
}

public class UIButton : AutoSpriteControlBase {
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }
	public string[] stateLabels = { "", "", "", "" };
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public E whenToInvoke = E.TAP;
	public float delay;
	CONTROL_STATE state;

	public CONTROL_STATE controlState { get { return state; } }

	public void SetControlState (CONTROL_STATE s) {
		state = s;
		UseStateLabel(stateLabels, (int)s);
	}

	public override void OnInput (ref POINTER_INFO ptr) {
		if (!Hit) return;
		if (ptr.evt == E.PRESS) SetControlState(CONTROL_STATE.ACTIVE);
		else if (ptr.evt == E.RELEASE || ptr.evt == E.TAP || ptr.evt == E.MOVE_OFF || ptr.evt == E.RELEASE_OFF) SetControlState(CONTROL_STATE.NORMAL);
		base.OnInput(ref ptr);
		if (ptr.evt == whenToInvoke && scriptWithMethodToInvoke) scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
	}
}

public class UIListItem : UIButton {
}

public class UIBtnLoadScene : UIButton {
	public string scene;

	public override void OnInput (ref POINTER_INFO ptr) {
		if (!Hit) return;
		base.OnInput(ref ptr);
		if (ptr.evt == whenToInvoke) Invoke("LoadScene", delay);
	}

	void LoadScene () { Application.LoadLevel(scene); }
}

public class UIStateToggleBtn : AutoSpriteControlBase {
	public string[] states = new string[0], stateLabels = new string[0];
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;
	int cur;

	public string StateName { get { return cur < states.Length ? states[cur] : ""; } }

	public void SetToggleState (int s) {
		cur = s;
		UseStateLabel(stateLabels, s);
	}

	public void SetToggleState (string name) {
		int i = System.Array.IndexOf(states, name);
		if (i >= 0) SetToggleState(i);
	}

	public void SetState (int s) { SetToggleState(s); }

	public void ToggleState () { SetToggleState(states.Length > 0 ? (cur + 1) % states.Length : 0); }

	public override void OnInput (ref POINTER_INFO ptr) {
		if (!Hit) return;
		bool tap = ptr.evt == E.TAP;
		if (tap) ToggleState();
		base.OnInput(ref ptr);
		if (tap && scriptWithMethodToInvoke) scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
	}
}

public class UIScrollList : MonoBehaviour {
	public GameObject[] sceneItems = new GameObject[0];
	/// <summary>
	/// This stub never reads touchScroll or dragThreshold, and its items do not scroll. EZGUI's
	/// UIScrollList scrolls its items when they are dragged.
	/// </summary>
	public bool touchScroll = true;
	public float dragThreshold = 8;
	UIListItem selected;

	/// <summary>The scene items become the list's children, laid out one below another from its top, each by its height.</summary>
	void Start () {
		float y = 0;
		foreach (GameObject go in sceneItems) {
			SpriteRoot sprite = go.GetComponent<SpriteRoot>();
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0, y, 0);
			y -= sprite ? sprite.height : 1;
		}
	}

	public void DidSelect (UIListItem item) {
		if (selected) selected.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		selected = item;
		item.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
	}

	public void PointerReleased () {
		if (selected) selected.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}
}
