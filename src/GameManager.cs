using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager instance;
	public static int turn;

	public RemotePlayer remotePlayer;
	public UserPlayer userPlayer;
	public bool gameStarted;
	public bool gameEnded;

	[SerializeField] protected BoardManager board;
	[SerializeField] protected HeaderManager headerManager;
	[SerializeField] protected PlaysAnimationManager playsAnimationManager;
	[SerializeField] protected Camera blurCamera;
	protected float turnTimeStartedAt;

	public BoardManager GetBoardManager() { return board; }
	public bool IsPlayerTurn(Player player) { return false; }
	public void EndTurn() { }
	public void UpdateMatchStats(bool doubleFlip, bool tripleFlip) { }
	public void DisplayScreenAllowAccessTournament() { }
	public void PlayCardMovementSound() { }
	public IEnumerator PlayCardPlayedSound() { yield break; }
	protected IEnumerator PlayTokenFlippedSound() { yield break; }
	protected void SetupColoresToken() { }
	protected void SetUserLocalData() { }

	public virtual void InitializeMatch() { }
	public virtual void PlayCard(CardUI card, Cell cell) { }
	public virtual void PlayPlayAnimations(int flips, int rarity) { }
	public virtual void ShowFinalScreen() { }
	public virtual void RestartGame() { }
	public virtual bool IsTutorial() { return false; }
	public virtual TutorialSequenceManager.TutorialSequences GetTutorialSequence() { return TutorialSequenceManager.TutorialSequences.NONE; }
	protected virtual bool CanProcessBackButton() { return true; }
	protected virtual void FlipInitialCoin() { }
	protected virtual void CheckLocalUserTurn() { }
	protected virtual void CheckBotTurn() { }
}
