using UnityEngine;

/// <summary>
/// Main camera part for the transformation: a timed transition that keeps the camera moving forward
/// (rising to the flight height when turning into a bird), changes the mesh half way and ends the
/// transformation.
/// </summary>
public class CameraTransforming : MonoBehaviour {
	public static CameraTransforming Instance;

	public float time = 1;

	float elapsed;
	float startY;
	float targetY;
	bool meshChanged;

	void Awake () {
		Instance = this;
	}

	public void Begin () {
		elapsed = 0;
		meshChanged = false;
		startY = transform.position.y;
		targetY = Transforming.Instance.transformToMode == Character.Mode.Flying ? CameraFlying.Instance.cameraHeight : startY;
	}

	void Update () {
		if(Character.Instance.mode != Character.Mode.Transforming)
			return;

		elapsed += Time.deltaTime;

		Vector3 position = transform.position;
		position.x += Running.Instance.speed.x * Time.deltaTime;
		position.y = Mathf.Lerp(startY, targetY, elapsed / time);
		transform.position = position;

		if(!meshChanged && elapsed >= time / 2) {
			meshChanged = true;
			Transforming.Instance.ChangeMesh();
		}

		if(elapsed >= time)
			Transforming.Instance.End();
	}
}
