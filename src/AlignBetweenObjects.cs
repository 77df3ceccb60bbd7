/*
 * Centers this object horizontally in the gap between the left object's right edge and the right
 * object's left edge, once at start.
 */
using UnityEngine;

public class AlignBetweenObjects : MonoBehaviour {
	public Transform leftObject, rightObject;
	
	// Use this for initialization
	void Start () {
		float leftEdge = leftObject.renderer.bounds.center.x + leftObject.renderer.bounds.size.x / 2,
			rightEdge = rightObject.renderer.bounds.center.x - rightObject.renderer.bounds.size.x / 2;
		transform.position = new Vector3((leftEdge + rightEdge) / 2, transform.position.y, transform.position.z);
	}
	
}
