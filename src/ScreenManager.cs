/*
 * Tracks the name of the current screen in static state and raises static events. Enabling or
 * disabling a component with a non-empty screen name opens or closes that screen; ScreenChanged
 * sets it directly.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour {
	
	public delegate void StringHandler(string key);
	
	public static event StringHandler OnScreenChanged;
	public static event StringHandler OnScreenOpened;
	public static event StringHandler OnScreenClosed;
	
	public string screen;
	private static string currentScreen;
	
	public static string CurrentScreen {
		get {
			return currentScreen;	
		}
	}
	
	void OnEnable() {
		
		if (!string.IsNullOrEmpty(screen)) {
			currentScreen = screen;
			
			if (OnScreenOpened != null) {
				OnScreenOpened(screen);
			}
		}
	}
	
	
	void OnDisable() {
		if (!string.IsNullOrEmpty(screen)) {
			// Clears the current screen even if another screen has become current since this one
			// opened.
			currentScreen = string.Empty;
			
			if (OnScreenClosed != null) {
				OnScreenClosed(screen);
			}
		}
	}
	
	/// <summary>
	/// Raises only OnScreenChanged; opened and closed subscribers are not notified.
	/// </summary>
	public static void ScreenChanged(string screen) {
		
		currentScreen = screen;
		
		if (OnScreenChanged != null) {
			OnScreenChanged(screen);
		}
	}
}
