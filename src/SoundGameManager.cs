using UnityEngine;

// Sound effects by clip name, while sound is on.
public class SoundGameManager : MonoBehaviour {
	public AudioSource source;
	public AudioClip[] clips;

	public void PlayFx(string fxName, float volume) {
		if (!SoundManager.IsMasterSoundActive()) {
			return;
		}
		foreach (AudioClip clip in clips) {
			if (clip.name == fxName) {
				source.PlayOneShot(clip, volume);
			}
		}
	}
}
