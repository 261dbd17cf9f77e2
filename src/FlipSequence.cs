public class FlipSequence : SequenceBase {
	public void DisableHandSprite() { }
	public void FinishedPlayingCard() { }
}
