using UnityEngine;

/// <summary>
/// Main camera part for flying: follows the hero's x, easing its height to cameraHeight.
/// </summary>
public class CameraFlying : MonoBehaviour {
	public static CameraFlying Instance;

	public float cameraHeight;
	public float heightSpeed = 2;

	float offsetX;
	bool following;

	void Awake () {
		Instance = this;
	}

	void Update () {
		if(Character.Instance.mode != Character.Mode.Flying) {
			following = false;
			return;
		}

		Vector3 position = transform.position;
		float x = Character.Instance.myTransform.position.x;
		// The x gap to the hero is kept as the flight starts, so the camera does not jump.
		if(!following) {
			offsetX = position.x - x;
			following = true;
		}
		position.x = x + offsetX;
		position.y = Mathf.Lerp(position.y, cameraHeight, Time.deltaTime * heightSpeed);
		transform.position = position;
	}
}
