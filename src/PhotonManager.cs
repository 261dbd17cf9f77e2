// The game's wrapper of Photon: a tournament round sets tournamentMatch while it plays.
public static class PhotonManager {
	public static bool tournamentMatch;

	public static bool IsTournamentMatch() {
		return tournamentMatch;
	}
}
