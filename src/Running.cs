using UnityEngine;

/// <summary>
/// Running movement: forward speed and gravity through the hero's controller, a jump when the move
/// button is pressed on the ground.
/// </summary>
public class Running : MonoBehaviour, IMovement {
	public static Running Instance;

	public Vector3 startSpeed;
	public Vector3 gravity;
	public float jumpSpeed;
	public string runClip = "run";

	bool movePressed;

	public Character.Mode mode { get; set; }
	public Vector3 speed { get; set; }
	public Vector3 acceleration { get; set; }

	void Awake () {
		Instance = this;
		mode = Character.Mode.Running;
	}

	void Start () {
		Reset();
	}

	void OnEnable () {
		HUD.OnMoveButtonAction += OnMoveButton;
	}

	void OnDisable () {
		HUD.OnMoveButtonAction -= OnMoveButton;
	}

	void OnMoveButton (bool pressed) {
		movePressed = pressed;
	}

	void Update () {
		if(Character.Instance.mode == mode && !GameManager.isPaused())
			Move(movePressed);
	}

	public void Move (bool pressed) {
		CharacterController controller = Character.Instance.controller;
		Vector3 s = speed + acceleration * Time.deltaTime;
		// A press is used up by its jump, so holding the button (or a blocked release) jumps once.
		if(pressed && controller.isGrounded) {
			s.y = jumpSpeed;
			movePressed = false;
		}
		controller.Move(s * Time.deltaTime);
		// Landing stops the fall, so gravity does not pile up while on the ground.
		if(controller.isGrounded && s.y < 0)
			s.y = 0;
		speed = s;
	}

	/// <summary>
	/// Jumps whether on the ground or not (the bounce after a stomp).
	/// </summary>
	public void ForceMove () {
		Vector3 s = speed;
		s.y = jumpSpeed;
		speed = s;
	}

	public void OnLevelUpdated (Level level) {
		Vector3 s = speed;
		s.x = level.speed;
		speed = s;
	}

	public void Reset () {
		speed = startSpeed;
		acceleration = gravity;
		UpdateAnimation();
	}

	public void UpdateAnimation () {
		Character.Instance.meshs.running.animation.Play(runClip);
	}
}
