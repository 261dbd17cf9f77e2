// Stand-in for the game's wrapper of the Chartboost ad service: logs "more games"; silenced for good by DisableAdvertisement.
using UnityEngine;

public static class ChartboostPRINOTRA {
	// Not cleared by EngineHost.Reset: a test that needs ads on sets it back to false.
	public static bool disabled;

	public static void ShowMoreGames() {
		if (!disabled) Debug.Log("[Chartboost] more games");
	}

	public static void DisableAdvertisement() {
		disabled = true;
		Debug.Log("[Chartboost] advertisement disabled");
	}
}
