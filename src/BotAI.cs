/*
 * Scores each pair of hand card and empty board cell and returns the best pair. The score is flips
 * × attackValue + safe sides × defenseValue. With the default weights of 2 and 1, a card that
 * flips one token and has 3 safe sides scores 5, which beats a card that flips none with 4 safe
 * sides (score 4). Subclasses may change the weights or the defence score.
 */
using System.Collections.Generic;

// The bot's choice: the empty cell where a card flips most (offence) and is least exposed (defence).
public class BotAI {
	protected BoardManager board;
	protected float attackValue = 2f;
	protected float defenseValue = 1f;

	/// <summary>
	/// The board is read once, at construction, so BoardManager.instance must already be set when a
	/// bot is created.
	/// </summary>
	public BotAI() {
		board = BoardManager.instance;
	}

	public virtual void ChoosePlay(List<CardUI> hand, out CardData cdReturn, out Cell cellReturn) {
		// If the hand is empty or no cell is free, both outputs stay null.
		cdReturn = null;
		cellReturn = null;
		float best = float.MinValue;
		foreach (CardUI card in hand) {
			for (int i = 0; i < board.rows; i++) {
				for (int j = 0; j < board.columns; j++) {
					Cell cell = board.getCell(i, j);
					if (cell.getPlayerToken() != null) {
						continue;
					}
					float value = CalculateOffensivePlayValue(cell, card) * attackValue + CalculateDefensivePlayValue(cell, card) * defenseValue;
					// Strict > keeps the first pair found on a tie: hand order first, then row,
					// then column.
					if (value > best) {
						best = value;
						cdReturn = card.getCardData();
						cellReturn = cell;
					}
				}
			}
		}
	}

	// The rival tokens the card would flip.
	protected int CalculateOffensivePlayValue(Cell c, CardUI card) {
		int value = 0;
		if (Beats(card, board.getTopNeighbour(c), card.getTopAttack(), t => t.getBottomAttack())) {
			value++;
		}
		if (Beats(card, board.getBottomNeighbour(c), card.getBottomAttack(), t => t.getTopAttack())) {
			value++;
		}
		if (Beats(card, board.getLeftNeighbour(c), card.getLeftAttack(), t => t.getRightAttack())) {
			value++;
		}
		if (Beats(card, board.getRightNeighbour(c), card.getRightAttack(), t => t.getLeftAttack())) {
			value++;
		}
		return value;
	}

	bool Beats(CardUI card, Cell n, int attack, System.Func<PlayerToken, int> defense) {
		PlayerToken t = n == null ? null : n.getPlayerToken();
		return t != null && !t.isProtected && t.owner != card.GetOwner() && attack > defense(t);
	}

	// One per side safe from later plays: an edge, a token, or above 5 toward an empty cell.
	protected virtual int CalculateDefensivePlayValue(Cell c, CardUI card) {
		return Safe(board.getTopNeighbour(c), card.getTopAttack()) + Safe(board.getBottomNeighbour(c), card.getBottomAttack())
			+ Safe(board.getLeftNeighbour(c), card.getLeftAttack()) + Safe(board.getRightNeighbour(c), card.getRightAttack());
	}

	int Safe(Cell n, int attack) {
		return n == null || n.getPlayerToken() != null || attack > 5 ? 1 : 0;
	}
}
