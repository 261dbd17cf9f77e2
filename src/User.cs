using System.Collections.Generic;

public static class User {
	public static int id;
	public static string name;
	public static int coins;
	public static int league;
	public static int legendRank;
	public static bool FreeTournament;
	public static Dictionary<int, CardData> lineUpCards = new Dictionary<int, CardData>();

	public static int GetFranchiseID() { return 0; }
	public static bool HasFacebook() { return false; }
	public static bool IsNewCard(int cardId) { return false; }
	public static void RemoveNewCard(int cardId) { }
	public static bool CanAccessTournament() { return false; }
	public static bool JustAllowAccessTournaments() { return false; }
	public static void SetHasTutorialFinish() { }
}
