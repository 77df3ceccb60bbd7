/*
 * Starts musicClip on the shared background player at scene start, unless that clip is already
 * loaded.
 */
using UnityEngine;

public class StartBackgroundMusic : MonoBehaviour {
	public AudioClip musicClip;
	
	void Start () {
		PlayMusic();
	}

	protected void PlayMusic()
	{
		if(BackgroundMusic.Instance == null)
			return;
		
        // The same clip keeps playing without restarting.
        if(BackgroundMusic.Instance.audio.clip != musicClip){
            BackgroundMusic.Instance.audio.Stop();
            BackgroundMusic.Instance.PlayClip(musicClip);
        }
	}
}
