/// <summary>
/// The current round's result; notPlayed is the default zero.
/// </summary>
public enum TournamentRoundStatus {
	notPlayed = 0,
	won = 1,
	lost = 2
}
