using System.Collections.Generic;

public class BotAI {
	protected BoardManager board;
	protected float attackValue;
	protected float defenseValue;

	public virtual void ChoosePlay(List<CardUI> hand, out CardData cdReturn, out Cell cellReturn) { cdReturn = null; cellReturn = null; }
	protected int CalculateOffensivePlayValue(Cell cell, CardUI card) { return 0; }
	protected virtual int CalculateDefensivePlayValue(Cell cell, CardUI card) { return 0; }
}
