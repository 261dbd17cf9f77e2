public class DragDropSequence : SequenceBase {
	public void DisableHandSprite() { }
	public void FinishedPlayingCard() { }
}
