using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityAnalyticsTordeno;

public class TutorialGameManager : GameManager {
	public GameObject endMatchDarkPanel;
	public GameObject packRewardScreen;

	[HideInInspector]
	public bool isDragDropSequence = false, isFlipSequence = false, isBotSecondPlaySequence = false;

	public TutorialSequenceManager tutorialSequenceManager;

	private bool sequencesFinished = false;

	private void Start() {
        PreloadFaces();

		remotePlayer.StartBot();

        SetUserLocalData();

		FlipInitialCoin();
		
		board.SetInitialBorder(true);

		// Analytics (ANTES de la carga del level manager, pues lanza evento de fin analytics)
		if(Facebook.Unity.FB.IsLoggedIn) {
			AnalyticsPRINOTRA.Event_Begin_Tutorial("Fb", "Not_Refered");
		} else {
			AnalyticsPRINOTRA.Event_Begin_Tutorial("Anonimous", "Not_Refered");
		}

		StartCoroutine (CargaInterescena.instance.escenaCarga ());
	}

    private void PreloadFaces() {
        int[] faces = new int[32] { 82, 120, 152, 170, 183, 197, 201, 209, 213, 215,
            216, 217, 222, 223, 225, 227, 228, 231, 232, 233, 235, 236, 237, 238, 239, 241, 242, 244, 245, 246, 247, 248 };
        FaceLoader faceLoader = FaceLoader.instance;
        foreach(int faceID in faces) {
            faceLoader.AddFacePlayer(faceID);
        }
    }

    // Funcion que se puede sobreescribir para no compartir la pulsación del botón back nativo
    protected override bool CanProcessBackButton() {
        return false;
    }

	protected override void FlipInitialCoin() {
		headerManager.SetHeaderInfo (userPlayer, remotePlayer);
		turnTimeStartedAt = Time.time;
		GameManager.turn = 1; //Si: Pongo manualmente el turno 1

		tutorialSequenceManager.StartFirstSequence();
	}

	public void StartMatchTutorial() {
		headerManager.ActiveHeader();
		InitializeMatch();
	}

	public override void InitializeMatch() {
		SetupColoresToken ();
	}

	public override void PlayCard(CardUI card, Cell cell) { }

	// Función para reproducir sonido y buscar efectos con los que explorar las casillas a jugar
	public override void PlayPlayAnimations(int flips, int rarity = 1) {
		if (!isFlipSequence) {
			playsAnimationManager.PlayAnimation (flips, rarity);
		}
		if (flips > 0) {
			StartCoroutine (PlayTokenFlippedSound ());
		}
	}

	// Utilizado para volver a jugar, cuando se está al final de la partida
	public override void RestartGame() {
        PhotonNetwork.isMessageQueueRunning = false;
        SceneManager.LoadScene("Packs");
	}

    // Funcion que pinta la pantalla final de juego, puede variar para cada tipo de partida.
    public override void ShowFinalScreen() {
		gameEnded = true;
		StartCoroutine (ShowFinalScreenRoutine());
	}

	IEnumerator ShowFinalScreenRoutine() {
		yield return new WaitForSeconds(3);
		endMatchDarkPanel.SetActive(true);
		blurCamera.enabled = true;        
		packRewardScreen.SetActive(true);
		AnalyticsPRINOTRA.Event_Finish_Tutorial_Step ("Fase 7 - Se le da sobre");
		AppsFlyerPRINOTRA.first_game_finished (); //<--Marca evento de que el jugador ha terminado el tutorial
    }

	public override bool IsTutorial() {
		return true;
	}

    public override TutorialSequenceManager.TutorialSequences GetTutorialSequence() {
		if(isFlipSequence) {
			return TutorialSequenceManager.TutorialSequences.FLIP;
		}
		if(isDragDropSequence) {
			return TutorialSequenceManager.TutorialSequences.DRAG_DROP;
		}
		if(isBotSecondPlaySequence) {
			return TutorialSequenceManager.TutorialSequences.BOT_SECOND_PLAY;
		}
		return TutorialSequenceManager.TutorialSequences.NONE;
	}

	protected override void CheckLocalUserTurn() { }

    protected override void CheckBotTurn() {
        if(remotePlayer.IsBot() && IsPlayerTurn(remotePlayer) && this.sequencesFinished) {
			remotePlayer.PrepareNextHandToPlay();
        }
    }

    public void SetAsSequencesFinished() {
		sequencesFinished = true;
	}
}
