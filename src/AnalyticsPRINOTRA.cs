public static class AnalyticsPRINOTRA {
	public static void Event_Begin_Tutorial(string login, string referral) { }
	public static void Event_Finish_Tutorial_Step(string step) { }
	public static void Event_Shared_game_won() { }
	public static void Match_With_Chat(int league, string emoji) { }
	public static void Enter_Tournament_Payment(int league) { }
}
