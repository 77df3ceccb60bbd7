using UnityEngine;

/// <summary>
/// The music player kept across scenes; a later copy removes itself.
/// </summary>
public class BackgroundMusic : MonoBehaviour {
	public static BackgroundMusic Instance;

	void Awake () {
		if(Instance && Instance != this) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlayClip (AudioClip clip) {
		audio.clip = clip;
		audio.Play();
	}
}
