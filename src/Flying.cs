using UnityEngine;

/// <summary>
/// Bird flight: forward speed and gravity, a flap on each move press; after flightTime seconds the
/// hero turns back into a runner.
/// </summary>
public class Flying : MonoBehaviour, IMovement {
	public static Flying Instance;

	public Vector3 startSpeed;
	public Vector3 gravity;
	public float flapSpeed;
	public float flightTime;
	public int numberOfEagleForms;

	bool movePressed;
	float timeLeft;

	public Character.Mode mode { get; set; }
	public Vector3 speed { get; set; }
	public Vector3 acceleration { get; set; }

	void Awake () {
		Instance = this;
		mode = Character.Mode.Flying;
	}

	/// <summary>
	/// Starts a new flight (also called by Transforming.End).
	/// </summary>
	public void Start () {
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
		if(Character.Instance.mode != mode || GameManager.isPaused())
			return;

		Move(movePressed);

		timeLeft -= Time.deltaTime;
		if(timeLeft <= 0)
			Transforming.Instance.TransformToMode(Character.Mode.Running);
	}

	public void Move (bool pressed) {
		CharacterController controller = Character.Instance.controller;
		Vector3 s = speed + acceleration * Time.deltaTime;
		// Each press flaps once; holding the button does not.
		if(pressed) {
			s.y = flapSpeed;
			movePressed = false;
		}
		controller.Move(s * Time.deltaTime);
		if(controller.isGrounded && s.y < 0)
			s.y = 0;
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
		timeLeft = flightTime;
	}
}
