/// <summary>
/// Reward kinds; Reward builds its text key from each name.
/// </summary>
public enum RewardTypes {
	coins = 0,
	packs = 1
}
