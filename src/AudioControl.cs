using UnityEngine;

/// <summary>
/// Game sounds: clips indexed by Sound, played on this object's AudioSource.
/// </summary>
public class AudioControl : MonoBehaviour {
	public enum Sound {Crystal, SteppedEnemy, ColideEnemy, PowerUp}

	public AudioClip[] clips;

	static AudioControl instance;

	void Awake () {
		instance = this;
	}

	public static void Play (Sound sound) {
		instance.audio.PlayOneShot(instance.clips[(int)sound]);
	}
}
