public static class PhotonManager {
	public static bool IsTournamentMatch() { return false; }
}
