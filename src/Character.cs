using UnityEngine;

/// <summary>
/// The hero: its current mode, invincibility (comet mode), controller and the running/flying meshes.
/// </summary>
public class Character : MonoBehaviour {
	public enum Mode {Running, Flying, Transforming, StartingBoost}
	public enum Skill {None, Boots}

	[System.Serializable]
	public class Meshes {
		public GameObject running;
		public GameObject flying;
	}

	public static Character Instance;

	public Mode mode;
	public bool CometMode;
	public Meshes meshs = new Meshes();
	public Transform myTransform;
	public CharacterController controller;

	void Awake () {
		Instance = this;
		myTransform = transform;
		controller = GetComponent<CharacterController>();
	}

	/// <summary>
	/// Back to running from the current spot.
	/// </summary>
	public void Reset () {
		mode = Mode.Running;
		Running.Instance.Reset();
		controller.enabled = true;
	}
}
