public static class ChartboostPRINOTRA {
	public static void ShowMoreGames() { }
	public static void DisableAdvertisement() { }
}
