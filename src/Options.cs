using UnityEngine;

/// <summary>
/// The pause menu's sound toggle: shows whether sound is on each time it is enabled, unless told
/// to skip that once (mustIgnoreOnEnable).
/// </summary>
public class Options : MonoBehaviour {
    public UIStateToggleBtn button;
    public bool mustIgnoreOnEnable;

    void OnEnable() {
        if(mustIgnoreOnEnable) {
            mustIgnoreOnEnable = false;
            return;
        }
        button.SetToggleState(AudioListener.volume > 0 ? "On" : "Off");
    }
}
