public class Reward {
	private RewardTypes type;
	private int quantity;

	public Reward(RewardTypes type, int quantity) { this.type = type; this.quantity = quantity; }
	public string GetName() { return type.ToString(); }
	public int GetQuantity() { return quantity; }
}
