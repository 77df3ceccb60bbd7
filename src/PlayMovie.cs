/*
 * On iPhone, plays a full-screen .m4v movie named by movieName, then waits two frames and loads
 * sceneToLoad. On other platforms it loads the scene at once.
 */
using System.Collections;
using UnityEngine;

public class PlayMovie : MonoBehaviour
{
	public string movieName;

	public Color  bgColor;
	public FullScreenMovieControlMode mode;
	public string sceneToLoad;
	
	// Use this for initialization
	void Start()
	{
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			LoadScene();
		}
		else
		{
			Debug.Log("UNITY: Playing movie");
			Handheld.PlayFullScreenMovie(movieName+".m4v", bgColor, mode, FullScreenMovieScalingMode.AspectFill);
			
			StartCoroutine(WaitAndLoad());
		}
	}
	
	void LoadScene()
	{
		// An empty sceneToLoad skips loading, so the current scene stays.
		if(!sceneToLoad.Equals(System.String.Empty))
			Application.LoadLevel(sceneToLoad);
	}
	
	IEnumerator WaitAndLoad()
	{
		yield return null;
		yield return null;
		
		Debug.Log("Carregou!!!!!!!!!");
		
		if(!sceneToLoad.Equals(System.String.Empty))
			Application.LoadLevel(sceneToLoad);
	}
}
