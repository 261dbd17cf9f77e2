using System;
using SimpleJSON;

public class Payments {
	public static Payments instance;

	public PRINOTRAProduct GetTournamentPaymentBundle() { return null; }
	public void BuyProduct(PRINOTRAProduct product, Action<PRINOTRAProduct, JSONNode> callback) { }
}
