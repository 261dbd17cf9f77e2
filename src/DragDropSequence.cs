using System.Collections;

// The match starts; the hand is shown raised and glowing and the hint drags a card onto cell 1,1, the only one accepted.
public class DragDropSequence : SequenceBase {
	public override void StartSequence() {
		gm.isDragDropSequence = true;
		gm.StartMatchTutorial();
		gm.gameStarted = true;
		StartCoroutine(ShowHint());
	}

	IEnumerator ShowHint() {
		yield return null; // the hand draws on its first frame
		hand.MoveCardsToTutorialPosition();
		hand.GlowCardsInHand();
		handSprite.SetActive(true);
	}

	public void FinishedPlayingCard() {
		gm.isDragDropSequence = false;
		hand.DisableGlowCardsInHand();
		hand.MoveCardsToHand();
		Next();
	}
}
