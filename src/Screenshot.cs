using UnityEngine;

public class Screenshot : MonoBehaviour {

	public int size = 1;
	
	// Update is called once per frame
	void Update () 
	{
		// Fires every frame the key is held, so a long press saves repeatedly to the same file.
		if(Input.GetKey(KeyCode.A))
		{
			Application.CaptureScreenshot("Screenshots/Screen.png", size);
			Debug.Log("Screen capturada");
		}
	}
}
