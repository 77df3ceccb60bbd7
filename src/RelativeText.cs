/*
 * Keeps this object placed just past the end of another text, repositioned on a repeating timer.
 * The offset and the width per character both scale with screen width.
 */
using UnityEngine;

public class RelativeText : MonoBehaviour {
    public SpriteText otherText;
    public float characterSize;
    public Vector3 offset;
    
    void Start() {
        InvokeRepeating("MyUpdate", 0, GameManager.UpdateTime);
    }
    
    void MyUpdate () {
		var pos = otherText.transform.position + offset * Screen.width;
		pos.x += characterSize * Screen.width * otherText.text.Length;
		transform.position = pos;
    }
}
