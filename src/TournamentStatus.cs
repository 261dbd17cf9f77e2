/// <summary>
/// Sign-up state; unregistered makes the tournament screen show its sign-up popup.
/// </summary>
public enum TournamentStatus {
	unregistered = 0,
	registered = 1
}
