/*
 * Turns pointer events from an attached sprite control into two events: a press, and a release
 * that tells whether the pointer let go over the button (true) or off it (false).
 */
using UnityEngine;

public class ControlButton:MonoBehaviour
{
	public delegate void OnPressHandler();
	public delegate void  OnReleaseHandler(bool on);
	
	public event OnPressHandler OnPress;
	public event OnReleaseHandler OnRelease;
	
	private AutoSpriteControlBase button;
	
	
	private void  Awake () {
		button = transform.GetComponent<AutoSpriteControlBase>();
		button.AddInputDelegate(OnClick);
	}
	
	void  OnDestroy () {
        button.RemoveInputDelegate(OnClick);
	}

	private void  OnClick (ref POINTER_INFO ptr) {
	
		switch(ptr.evt) {
        
            case POINTER_INFO.INPUT_EVENT.PRESS:
                if(OnPress!=null)
				    OnPress();
                break;
            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.TAP:
                    // Because ptr is passed by ref, the caller that invoked this delegate sees a
                    // release as a tap.
                    ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
				    if(OnRelease!=null)
					    OnRelease(true);
				    break;
             // Moving off or releasing off the button still raises OnRelease, with false.
             case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
             case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
					 if(OnRelease!=null)
					    OnRelease(false);
				    break;
		}
	}
	
}
