/*
 * Static profile of the logged-in user, filled by Init from the login answer and then read and
 * changed by the rest of the game. Init replaces every field and the new-card set, and writes each
 * catalogue card's owned count, so it must follow CardRepository.Init.
 */
using System.Collections.Generic;
using SimpleJSON;

public static class User {
	public static int id;
	public static string name;
	public static int coins;
	public static int league;
	public static int legendRank;
	public static bool FreeTournament;
	public static Dictionary<int, CardData> lineUpCards = new Dictionary<int, CardData>();
	public static bool tutorialFinished;
	static int franchiseId;
	static string facebookId;
	public static bool justAllowedTournaments;
	static HashSet<int> newCards = new HashSet<int>();

	// From the login answer; the card repository is loaded first (counters and line-up point at its cards).
	public static void Init(JSONNode data) {
		id = data["id"].AsInt;
		name = data["name"].Value;
		coins = data["coins"].AsInt;
		league = data["league"].AsInt;
		legendRank = data["legend_rank"].AsInt;
		franchiseId = data["franchise"].AsInt;
		facebookId = data["facebook_id"].Value;
		tutorialFinished = data["tutorial_finished"].AsInt == 1;
		FreeTournament = data["free_tournament"].AsInt == 1;
		justAllowedTournaments = data["just_allowed_tournaments"].AsInt == 1;
		foreach (CardData card in CardRepository.cards.Values)
			card.setCounter(data["cards"][card.Id.ToString()].AsInt);
		// A new dictionary rather than a cleared one, so a dictionary another object still
		// references keeps its old contents.
		lineUpCards = new Dictionary<int, CardData>();
		foreach (JSONNode cardId in data["line_up"].Childs)
			lineUpCards[cardId.AsInt] = CardRepository.GetCardData(cardId.AsInt);
		newCards.Clear();
		foreach (JSONNode cardId in data["new_cards"].Childs)
			newCards.Add(cardId.AsInt);
	}

	public static int GetFranchiseID() {
		return franchiseId;
	}

	public static bool HasFacebook() {
		return !string.IsNullOrEmpty(facebookId);
	}

	public static bool IsNewCard(int cardId) {
		return newCards.Contains(cardId);
	}

	public static void RemoveNewCard(int cardId) {
		newCards.Remove(cardId);
	}

	// Divisions count down to 0, the top one.
	public static bool CanAccessTournament() {
		// With a configured minimum of 2, divisions 0, 1 and 2 may enter and 3 may not.
		return league <= Config.tournamentMinLeague;
	}

	public static bool JustAllowAccessTournaments() {
		return justAllowedTournaments;
	}

	public static void SetHasTutorialFinish() {
		tutorialFinished = true;
	}
}
