/*
 * Life icon drawn by a toggle button that is fetched on the first Enable call. True selects state
 * 0 and false selects state 1.
 */
using UnityEngine;

public class Life : MonoBehaviour {
    UIStateToggleBtn button;

    public void Enable(bool turnOffOn) {
        if(!button) {
            button = transform.GetComponent<UIStateToggleBtn>();
        }
        button.SetState(turnOffOn ? 0 : 1);        // OFF OR ON
    }

    void Awake () {

    }
    
    void Update () {

    }    
}
