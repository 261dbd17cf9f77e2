/// <summary>
/// Rounds count from 1, so round minus 1 is rounds already won.
/// </summary>
public enum TournamentRound {
	quarterFinals = 1,
	semiFinals = 2,
	final = 3
}
