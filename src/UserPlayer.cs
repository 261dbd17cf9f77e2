using System.Collections.Generic;

public class UserPlayer : Player {
	public HandManager handManager;

	public override void LoadLineUp() {
		remainingLineUpCards = new Dictionary<int, CardData>(User.lineUpCards);
	}

	// The played card leaves the hand, which closes up and draws.
	public override void DestroyCard(CardUI c) {
		handManager.DestroyCard(c);
	}

	public override void PlayAFK() {
		afkPlayCounter++;
		BoardManager board = GameManager.instance.GetBoardManager();
		board.PlayCard(handManager.GetRandomCard(), board.getRandomEmptyCell());
	}
}
