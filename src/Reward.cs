/// <summary>
/// A reward's type and amount; GetName localizes "reward_" plus the enum name, e.g. reward_coins.
/// </summary>
public class Reward {
	private RewardTypes type;
	private int quantity;

	public Reward(RewardTypes type, int quantity) {
		this.type = type;
		this.quantity = quantity;
	}

	public string GetName() {
		return I18NDictionary.Get("reward_" + type);
	}

	public int GetQuantity() {
		return quantity;
	}
}
