using UnityEngine;

// The master sound and music switches, kept in PlayerPrefs (on by default); music plays only with sound on.
public static class SoundManager {
	public static bool IsMasterSoundActive() { return PlayerPrefs.GetInt("SoundActive", 1) == 1; }
	public static void SetMasterSoundActive(bool active) { PlayerPrefs.SetInt("SoundActive", active ? 1 : 0); }
	public static bool IsMusicActive() { return IsMasterSoundActive() && PlayerPrefs.GetInt("MusicActive", 1) == 1; }
}
