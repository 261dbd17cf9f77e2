// The tutorial's scripted cells: the bot's flip card goes above cell 0,2 (the data makes any player's card there beat
// it), its second card above that, flipping the first one back.
public class TutorialBoardManager : BoardManager {
	public Cell GetFlipSequenceCell() {
		return getCell(1, 2);
	}

	public Cell GetBotSecondPlaySequenceCell() {
		return getCell(2, 2);
	}
}
