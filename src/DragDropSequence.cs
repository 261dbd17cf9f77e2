using System.Collections;

// The match starts; the hand is shown raised and glowing and the hint drags a card onto cell 1,1, the only one accepted.
public class DragDropSequence : SequenceBase {
	public override void StartSequence() {
		Gm.isDragDropSequence = true;
		Gm.StartMatchTutorial();
		Gm.gameStarted = true;
		StartCoroutine(ShowHint());
	}

	IEnumerator ShowHint() {
		yield return null; // the hand draws on its first frame
		Hand.MoveCardsToTutorialPosition();
		Hand.GlowCardsInHand();
		handSprite.SetActive(true);
	}

	public void FinishedPlayingCard() {
		Gm.isDragDropSequence = false;
		Hand.DisableGlowCardsInHand();
		Hand.MoveCardsToHand();
		Next();
	}
}
