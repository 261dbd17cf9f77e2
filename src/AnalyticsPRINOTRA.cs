/*
 * Wraps each tracked game event in one static call that sends a named custom event through
 * Analytics. Each method fixes the event name, and its arguments become the event's parameter
 * dictionary under fixed keys. Event_Shared_game_won sends an empty dictionary.
 */
using System.Collections.Generic;
using UnityAnalyticsTordeno;

public static class AnalyticsPRINOTRA {
	public static void Event_Begin_Tutorial(string login, string referral) {
		Analytics.CustomEvent("Begin_Tutorial", new Dictionary<string, object> { { "login", login }, { "referral", referral } });
	}

	public static void Event_Finish_Tutorial_Step(string step) {
		Analytics.CustomEvent("Finish_Tutorial_Step", new Dictionary<string, object> { { "step", step } });
	}

	public static void Event_Shared_game_won() {
		Analytics.CustomEvent("Shared_game_won", new Dictionary<string, object>());
	}

	public static void Match_With_Chat(int league, string emoji) {
		Analytics.CustomEvent("Match_With_Chat", new Dictionary<string, object> { { "league", league }, { "emoji", emoji } });
	}

	public static void Enter_Tournament_Payment(int league) {
		Analytics.CustomEvent("Enter_Tournament_Payment", new Dictionary<string, object> { { "league", league } });
	}
}
