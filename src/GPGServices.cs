public static class GPGServices {
	public static void AddTournamentPlayed() { }
}
