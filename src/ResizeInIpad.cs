using UnityEngine;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class ResizeInIpad : MonoBehaviour {
	
	void Start () {
            
	}
}
