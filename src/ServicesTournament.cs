using SimpleJSON;

// The tournament's requests to the game's server.
public class ServicesTournament {
	private static ServicesTournament instance;

	public static ServicesTournament GetInstance() {
		if (instance == null) {
			instance = new ServicesTournament();
		}
		return instance;
	}

	// Coins are charged unless the entry is free.
	public void Register() {
		SignedIn(GameServer.SignUpTournament(false));
	}

	// After a paid purchase: no coins charged.
	public void RegisterWithPaymentCB(JSONNode response) {
		SignedIn(GameServer.SignUpTournament(true));
	}

	void SignedIn(JSONNode response) {
		User.coins = response["coins"].AsInt;
		User.FreeTournament = response["free_tournament"].AsInt == 1;
		Tournament.SignIn();
		PopupOverlay.instance.CerrarOverlay();
		TournamentController.instance.Show();
	}
}
