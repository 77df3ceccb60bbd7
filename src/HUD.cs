using UnityEngine;

/// <summary>
/// In-game controls: the move and attack buttons and keys raise the static button events.
/// </summary>
public class HUD : MonoBehaviour {
	public delegate void OnButtonAction(bool pressed);
	public static event OnButtonAction OnMoveButtonAction;
	public static event OnButtonAction OnAttackButtonAction;

	public static HUD Instance;

	public ControlButton moveButton, attackButton;
	public Collider[] itemColliders = new Collider[0];

	public bool onMoveBlocked, onAttackBlocked;

	bool keysOff, moveKey, attackKey, moveOn, attackOn;

	void Awake () {
		Instance = this;
		Listen(moveButton, true);
		Listen(attackButton, false);
	}

	void Listen (ControlButton button, bool move) {
		button.OnPress += delegate { Raise(move, true); };
		button.OnRelease += delegate { Raise(move, false); };
	}

	void Update () {
		if(keysOff)
			return;
		moveKey = Key(KeyCode.Space, KeyCode.UpArrow, moveKey, true);
		attackKey = Key(KeyCode.X, KeyCode.X, attackKey, false);
	}

	/// <summary>
	/// A key down reports a press at once; its release is reported on a later frame.
	/// </summary>
	bool Key (KeyCode a, KeyCode b, bool held, bool move) {
		bool now = Input.GetKey(a) || Input.GetKey(b);
		if(Input.GetKeyDown(a) || Input.GetKeyDown(b) || (now && !held)) {
			Raise(move, true);
			return true;
		}
		if(held && !now)
			Raise(move, false);
		return now;
	}

	void Raise (bool move, bool pressed) {
		if(move)
			Send(ref moveOn, onMoveBlocked, OnMoveButtonAction, pressed);
		else
			Send(ref attackOn, onAttackBlocked, OnAttackButtonAction, pressed);
	}

	/// <summary>
	/// A blocked press is not reported; a release is reported only after a reported press.
	/// </summary>
	static void Send (ref bool on, bool blocked, OnButtonAction action, bool pressed) {
		if(pressed ? blocked : !on)
			return;
		on = pressed;
		if(action != null)
			action(pressed);
	}

	public void Block () {
		Switch(false);
	}

	public void Unblock () {
		Switch(true);
	}

	void Switch (bool on) {
		keysOff = !on;
		Enable(new Component[] {moveButton, attackButton}, on);
	}

	public void BlockEvents () {
		onMoveBlocked = onAttackBlocked = true;
	}

	public void UnblockEvents () {
		onMoveBlocked = onAttackBlocked = false;
	}

	public void BlockItem () {
		Enable(itemColliders, false);
	}

	public void UnblockItem () {
		Enable(itemColliders, true);
	}

	static void Enable (Component[] parts, bool on) {
		foreach(Component part in parts)
			if(part.collider)
				part.collider.enabled = on;
	}
}
