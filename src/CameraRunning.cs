using UnityEngine;

/// <summary>
/// Main camera part for running (and the starting boost): follows the hero's x at `distance` in
/// front of it, easing its height toward the hero's.
/// </summary>
public class CameraRunning : MonoBehaviour {
	public static CameraRunning Instance;

	public float distance = 10;
	public Vector3 offset;
	public float heightSpeed = 2;

	public Transform myTransform;

	void Awake () {
		Instance = this;
		myTransform = transform;
	}

	void Update () {
		Character.Mode mode = Character.Instance.mode;
		if(mode != Character.Mode.Running && mode != Character.Mode.StartingBoost)
			return;

		Vector3 target = Target();
		// During the starting boost the height holds, so the hero's climb toward the screen top ends.
		if(mode == Character.Mode.Running)
			target.y = Mathf.Lerp(myTransform.position.y, target.y, Time.deltaTime * heightSpeed);
		else
			target.y = myTransform.position.y;
		myTransform.position = target;
	}

	Vector3 Target () {
		return Character.Instance.myTransform.position + offset - new Vector3(0, 0, distance);
	}

	/// <summary>
	/// Re-places the camera at the hero at once.
	/// </summary>
	public void Reset () {
		myTransform.position = Target();
	}

	public void FixCamera () {
		Reset();
	}
}
