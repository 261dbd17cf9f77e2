/*
 * Runs one match against the bot. Start calls StartBot on the rival, fills in the user's data and
 * tosses a coin to pick who plays first. Three seconds later the header appears, and
 * InitializeMatch colours the token prefabs, starts the turn clock and sets gameStarted. From then
 * on, each Update checks the user's 20-second clock and lets the bot prepare its play on its turn.
 * ShowFinalScreen ends the match; two seconds later the result is recorded and the final screen
 * shown.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// The match against the bot. turn: 1 the user's, -1 the rival's (the coin's valor).
public class GameManager : MonoBehaviour {
	public const float TURN_TIME = 20f;

	public static GameManager instance;
	/// <summary>
	/// Static, so it is read without an instance; EndTurn flips it between 1 and -1.
	/// </summary>
	public static int turn;

	public RemotePlayer remotePlayer;
	public UserPlayer userPlayer;
	public bool gameStarted, gameEnded;
	public MonedaData coin;
	public SoundGameManager sound;
	public GameObject finalScreen;
	public Text resultText, scoreText;
	public Toggle shareToggle;
	public GameObject tournamentScreen;

	public BoardManager board;
	public HeaderManager headerManager;
	public PlaysAnimationManager playsAnimationManager;
	public Camera blurCamera;
	protected float turnTimeStartedAt;
	int doubles, triples;

	void Awake() {
		instance = this;
	}

	void Start() {
		remotePlayer.StartBot();
		SetUserLocalData();
		FlipInitialCoin();
		// SetInitialBorder needs to know whether the user plays first, so it must run after the
		// toss sets turn.
		board.SetInitialBorder(turn == 1);
	}

	void Update() {
		if (!gameStarted || gameEnded) {
			return;
		}
		CheckLocalUserTurn();
		// The automatic play may have ended the match.
		if (gameEnded) {
			return;
		}
		CheckBotTurn();
	}

	public BoardManager GetBoardManager() {
		return board;
	}

	public bool IsPlayerTurn(Player player) {
		// With turn 1 only userPlayer gets true; with -1 only remotePlayer does.
		return player == (turn == 1 ? (Player)userPlayer : remotePlayer);
	}

	public void EndTurn() {
		turn = -turn;
		// Each turn change restarts the clock that CheckLocalUserTurn compares against TURN_TIME.
		turnTimeStartedAt = Time.time;
	}

	/// <summary>
	/// Counts plays that flipped two or three tokens, for the final score line.
	/// </summary>
	public void UpdateMatchStats(bool doubleFlip, bool tripleFlip) {
		if (doubleFlip) {
			doubles++;
		}
		if (tripleFlip) {
			triples++;
		}
	}

	public void DisplayScreenAllowAccessTournament() {
		finalScreen.SetActive(false);
		tournamentScreen.SetActive(true);
		// Shown once: the tournaments were just unlocked.
		User.justAllowedTournaments = false;
	}

	public void PlayCardMovementSound() {
		sound.PlayFx("MoverCarta", 0.3f);
	}

	public IEnumerator PlayCardPlayedSound() {
		yield return new WaitForSeconds(0.3f);
		sound.PlayFx("PonerCarta", 0.5f);
	}

	protected IEnumerator PlayTokenFlippedSound() {
		yield return new WaitForSeconds(0.6f);
		sound.PlayFx("Girar", 0.5f);
	}

	// Token prefabs in team colours: the user's principal, the rival's secondary texts.
	protected void SetupColoresToken() {
		board.tokenPrefab.SetTeamColors(userPlayer.GetTeamID(), true);
		board.tokenEnemyPrefab.SetTeamColors(remotePlayer.GetTeamID(), false);
	}

	protected void SetUserLocalData() {
		userPlayer.SetUserID(User.id.ToString());
		userPlayer.SetUsername(User.name);
		userPlayer.SetDivision(User.league);
		userPlayer.SetTeamID(User.GetFranchiseID());
	}

	public virtual void InitializeMatch() {
		SetupColoresToken();
		// Starting the clock here keeps the toss's three seconds out of the first turn's 20.
		turnTimeStartedAt = Time.time;
		gameStarted = true;
		board.PlayPendingCards();
	}

	// Every rival is the bot: the play goes nowhere.
	public virtual void PlayCard(CardUI card, Cell cell) {
	}

	public virtual void PlayPlayAnimations(int flips, int rarity) {
		playsAnimationManager.PlayAnimation(flips, rarity);
		// The animation manager is called for every play, but the flip sound plays only when
		// something flipped.
		if (flips > 0) {
			StartCoroutine(PlayTokenFlippedSound());
		}
	}

	public virtual void ShowFinalScreen() {
		gameEnded = true;
		StartCoroutine(ShowFinalScreenRoutine());
	}

	IEnumerator ShowFinalScreenRoutine() {
		yield return new WaitForSeconds(2f);
		// With scores of 5 and 4 the user wins: "ganadas" goes up by one, a tournament round
		// reports WinMatch, and the share toggle starts on.
		int mine = userPlayer.getScore(), rival = remotePlayer.getScore();
		if (mine > rival) {
			PlayerPrefs.SetInt("ganadas", PlayerPrefs.GetInt("ganadas") + 1);
		}
		if (PhotonManager.IsTournamentMatch()) {
			if (mine > rival) {
				Tournament.WinMatch();
			} else if (mine < rival) {
				Tournament.LoseMatch();
			} else {
				Tournament.DrawMatch();
			}
		}
		if (mine > rival) {
			resultText.text = I18NDictionary.Get("final_win");
		} else if (mine < rival) {
			resultText.text = I18NDictionary.Get("final_lose");
		} else {
			resultText.text = I18NDictionary.Get("final_draw");
		}
		// Scores of 5 to 4 with one double and no triple read "5 - 4  (x2: 1, x3: 0)".
		scoreText.text = mine + " - " + rival + "  (x2: " + doubles + ", x3: " + triples + ")";
		shareToggle.isOn = mine > rival;
		blurCamera.enabled = true;
		finalScreen.SetActive(true);
	}

	// Back to Home (Torneo after a tournament round) through Carga, readied first.
	public virtual void RestartGame() {
		CargaInterescena.instance.LanzaCorutina();
		CargaInterescena.instance.cargaEscena(PhotonManager.IsTournamentMatch() ? "Torneo" : "Home");
	}

	public virtual bool IsTutorial() {
		return false;
	}

	public virtual TutorialSequenceManager.TutorialSequences GetTutorialSequence() {
		return TutorialSequenceManager.TutorialSequences.NONE;
	}

	protected virtual bool CanProcessBackButton() {
		return true;
	}

	protected virtual void FlipInitialCoin() {
		// A Random.value below 0.5 gives the user the first turn, so each side starts about half
		// the time. The coin's valor takes the same sign.
		turn = Random.value < 0.5f ? 1 : -1;
		coin.valor = turn;
		coin.GetComponent<Animator>().SetTrigger("Lanzar");
		headerManager.SetHeaderInfo(userPlayer, remotePlayer);
		StartCoroutine(StartAfterCoin());
	}

	IEnumerator StartAfterCoin() {
		yield return new WaitForSeconds(3f);
		headerManager.ActiveHeader();
		InitializeMatch();
	}

	protected virtual void CheckLocalUserTurn() {
		// Only the user's turn is timed here. After more than 20 seconds the clock restarts and
		// PlayAFK is called.
		if (IsPlayerTurn(userPlayer) && Time.time - turnTimeStartedAt > TURN_TIME) {
			turnTimeStartedAt = Time.time;
			userPlayer.PlayAFK();
		}
	}

	protected virtual void CheckBotTurn() {
		// Runs on every frame of the bot's turn while IsBot holds.
		if (remotePlayer.IsBot() && IsPlayerTurn(remotePlayer)) {
			remotePlayer.PrepareNextHandToPlay();
		}
	}
}
