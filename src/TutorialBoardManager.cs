public class TutorialBoardManager : BoardManager {
	public Cell GetFlipSequenceCell() { return null; }
	public Cell GetBotSecondPlaySequenceCell() { return null; }
}
