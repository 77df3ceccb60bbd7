/*
 * About once a second, turns the screen to match the device whenever the device is held in either
 * landscape orientation.
 */
using UnityEngine;

public class OrientationRotator : MonoBehaviour
{
	float timePassed = 0.0f;
	
	void Update()
	{
		timePassed += Time.deltaTime;
		if( timePassed < 1.0f ) return;


		// Casting both enums to int compares their underlying values.
		if ((int)Screen.orientation != (int)Input.deviceOrientation) {
						if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft ||
							Input.deviceOrientation == DeviceOrientation.LandscapeRight) {
								Screen.orientation = (ScreenOrientation)Input.deviceOrientation;
						}
				}


		timePassed = 0.0f;
	}
}
