public static class SoundManager {
	public static bool IsMasterSoundActive() { return false; }
	public static void SetMasterSoundActive(bool active) { }
	public static bool IsMusicActive() { return false; }
}
