/// <summary>
/// Franchise ids, set explicitly: 1 to 10, then 50 for Belnotix.
/// </summary>
public enum Franchises {
	Alrito = 1,
	Borussia = 2,
	Bralerex = 3,
	Branerex = 4,
	Elletra = 5,
	Mitafen = 6,
	Psg = 7,
	Quarora04 = 8,
	Talravo = 9,
	VelvaZa = 10,
	Belnotix = 50
}
