using UnityEngine;
using UnityEngine.UI;

// The Torneo scene: the sign-up popup, the bracket and the round to play, or the end overlay.
public class TournamentController : MonoBehaviour {
	public static TournamentController instance;

	public ImagenesTorneo imagesContainer;
	public bool torneoGanado;
	public GameObject popup;
	public OverlayFinalTorneo overlayFinal;
	// The rewards reached by winning the quarter-final, the semi-final and the final; the three rounds.
	public RewardUIController[] rewards;
	public Image[] matches;
	public GameObject playButton;
	public Text roundText;

	void Awake() {
		instance = this;
	}

	void Start() {
		PhotonManager.tournamentMatch = false;
		Show();
	}

	public void Show() {
		bool registered = Tournament.status == TournamentStatus.registered;
		bool lost = Tournament.roundStatus == TournamentRoundStatus.lost;
		int won = 0;
		if (registered) {
			won = (int)Tournament.round - 1;
			if (Tournament.roundStatus == TournamentRoundStatus.won) {
				won++;
			}
		}
		for (int i = 0; i < 3; i++) {
			rewards[i].SetReward(Tournament.GetReward(2 - i));
			if (i < won) {
				rewards[i].SetAsWon();
			} else if (registered && lost) {
				rewards[i].SetAsLost();
			} else if (registered && i == won) {
				rewards[i].ActivatePadlockAnimation();
			}
			if (!registered || i > won) {
				matches[i].sprite = imagesContainer.match_next;
			} else if (i < won) {
				matches[i].sprite = imagesContainer.match_won;
			} else if (lost) {
				matches[i].sprite = imagesContainer.match_lost;
			} else {
				matches[i].sprite = imagesContainer.match_current;
			}
		}
		bool ended = registered && (lost || won == 3);
		popup.SetActive(!registered);
		playButton.SetActive(registered && !ended);
		roundText.text = I18NDictionary.Get("tor_round_" + (int)Tournament.round);
		if (!ended) {
			return;
		}
		// 0 out in the first round, 1 in the semi-final, 2 in the final, 3 winner.
		int outcome = lost ? (int)Tournament.round - 1 : 3;
		torneoGanado = outcome == 3;
		overlayFinal.gameObject.SetActive(true);
		overlayFinal.Init(outcome, outcome > 0 ? Tournament.GetReward(3 - outcome) : null);
		if (outcome == 0) {
			Tournament.CollectReward();
		}
	}

	// The round, played as a tournament match.
	public void Jugar() {
		PhotonManager.tournamentMatch = true;
		OpenScene("Game");
	}

	// Carga is readied only when leaving through it: the end overlay leaves without it.
	public void OpenScene(string escena) {
		CargaInterescena.instance.LanzaCorutina();
		CargaInterescena.instance.cargaEscena(escena);
	}

	// The collect button: the medal's animation, then the reward shown.
	public void RecogerPremio() {
		Tournament.CollectReward();
		overlayFinal.RecogerPremio();
	}
}
