// Stand-ins for the game's own wrappers of services that aren't here: billing, store review, Play Games.
using System;
using SimpleJSON;
using UnityEngine;

// Billing (in-app purchases): always unpaid, a purchase never calls back.
public class Payments {
	public static Payments instance = new Payments();

	public PRINOTRAProduct GetTournamentPaymentBundle() { return new PRINOTRAProduct { id = "tournament_entry", price = "0,99 €" }; }

	public virtual void BuyProduct(PRINOTRAProduct product, Action<PRINOTRAProduct, JSONNode> callback) {
		Debug.Log("[Billing] buy " + product.id + " for " + product.price + ": not paid");
	}
}

// A billing product.
public class PRINOTRAProduct {
	public string id, price;
	public string GetLocalizedPrice() { return price; }
}

// The store review prompt: logs what it is asked.
public class PRINOTRARateMyAppWrapper {
	public static PRINOTRARateMyAppWrapper instance = new PRINOTRARateMyAppWrapper();
	string placement;

	public void SetPlacement(string placement) { this.placement = placement; }
	public void AskForReview() { Debug.Log("[RateMyApp] ask for review at " + placement); }
}

// Google Play Games: logs what it is asked.
public static class GPGServices {
	public static void AddTournamentPlayed() { Debug.Log("[PlayGames] tournament played"); }
}
