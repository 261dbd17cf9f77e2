using UnityEngine;

// The master sound switch, kept in PlayerPrefs (on by default); music follows it.
public static class SoundManager {
	public static bool IsMasterSoundActive() {
		return PlayerPrefs.GetInt("SoundActive", 1) == 1;
	}

	public static void SetMasterSoundActive(bool active) {
		PlayerPrefs.SetInt("SoundActive", active ? 1 : 0);
	}

	public static bool IsMusicActive() {
		return IsMasterSoundActive();
	}
}
