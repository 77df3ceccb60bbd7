using UnityEngine;

/// <summary>
/// Tracks which named screen is active and raises opened, closed and changed events.
/// </summary>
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
		// Cleared even when this object has no screen name, which can wipe a screen set by another
		// manager.
		currentScreen = string.Empty;
		
		if (!string.IsNullOrEmpty(screen)) {
			if (OnScreenClosed != null) {
				OnScreenClosed(screen);
			}
		}
	}
	
	public static void ScreenChanged(string screen) {
		
		if (OnScreenChanged != null) {
			// The current screen is only updated when someone listens to OnScreenChanged.
			currentScreen = screen;
			OnScreenChanged(screen);
		}
	}
}
