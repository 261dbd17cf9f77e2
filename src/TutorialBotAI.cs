/*
 * Bot logic for the tutorial match, where the bot holds exactly one card. The cell it plays is set
 * by the current tutorial sequence, which is read from the game manager. For the flip and
 * second-play steps the cell is fixed and comes from a TutorialBoardManager. Any other sequence
 * falls back to a scoring pass over the empty cells that keeps the lowest weighted score. That
 * pass uses the inherited offensive value and the defensive value overridden below.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialBotAI : BotAI {

    public TutorialBotAI() {

    }

    // Función del BotAI: Escoger la mejor jugada para un primer turno
    public override void ChoosePlay(List<CardUI> hand, out CardData cdReturn, out Cell cellReturn) {
        // Both checks throw instead of returning, so a misconfigured scene fails at once; the cast
        // below relies on the second check.
        if(hand.Count != 1) {
            throw new System.Exception("Solo espero una carta en la mano del bot de tutorial");
        }

        if(!(board is TutorialBoardManager)) {
            throw new System.Exception("No se está usando el bot de tutorial con un TutorialBoardManager.");
        }

        TutorialBoardManager tutorialBoardManager = (TutorialBoardManager) board;

        CardUI botCard = hand[0];
        cdReturn = botCard.getCardData();

        TutorialSequenceManager.TutorialSequences tutorialSequence = board.gameManager.GetTutorialSequence();

        if(tutorialSequence == TutorialSequenceManager.TutorialSequences.FLIP) {
            cellReturn = tutorialBoardManager.GetFlipSequenceCell();
        } else if (tutorialSequence == TutorialSequenceManager.TutorialSequences.BOT_SECOND_PLAY) {
            // The second-play sequence is finished before its cell is returned, so that sequence
            // object must exist in the scene when this branch runs.
            Object.FindObjectOfType<BotSecondPlaySequence>().Finish();
            cellReturn = tutorialBoardManager.GetBotSecondPlaySequenceCell();
        } else {
            // Si llegamos aqui es porque hay una secuencia de tutorial
            // nueva que no se ha contemplado todavia
            ChooseWorstPlay(botCard, out cdReturn, out cellReturn);
        }
    }

    private void ChooseWorstPlay(CardUI card, out CardData cdReturn, out Cell cellReturn) {
        cdReturn = card.getCardData();
        Cell bestCell = null;

        // Because the search starts at 0 and keeps only smaller values, a cell is picked only when
        // a weighted score is negative. If every score is zero or more, bestCell stays null and a
        // random empty cell is used.
        float bestValue = 0;
        float tempValue = 0f;

        for(int i=0; i<board.rows; i++) {
            for(int j=0; j<board.columns; j++) {
                if(board.getCell(i, j).getPlayerToken() == null) {
                    // Each empty cell is scored twice, weighted by attackValue and then by
                    // defenseValue, and either score can claim the cell.
                    tempValue = CalculateOffensivePlayValue(board.getCell(i, j), card) * attackValue;

                    if(bestValue > tempValue) {
                        bestValue = tempValue;
                        bestCell = board.getCell(i, j);
                    }
                    tempValue = CalculateDefensivePlayValue(board.getCell(i, j), card) * defenseValue;
                    if(bestValue > tempValue) {
                        bestValue = tempValue;
                        bestCell = board.getCell(i, j);
                    }
                }
            }
        }
        if(bestCell == null) {
            cellReturn = board.getRandomEmptyCell();
        } else {
            cellReturn = bestCell;
        }
    }

    // Calcular el valor de defensa de poner la carta en la celda indicada
    protected override int CalculateDefensivePlayValue(Cell c, CardUI card) {
        // Each neighbour is tested against all four directions, but only the test matching its
        // relative row or column can apply, and only empty neighbours count.
        int value = 4;

        // Restarle uno cada vez que mis ataques sean menores que el valor de las cartas del retador.
        List<Cell> surroundingCells = board.getNeighbours(c);
        foreach(Cell adyacent in surroundingCells) {
            // An attack of exactly 5 on a side facing an empty neighbour neither lowers the value
            // nor adds a strong side.
            if(c.row < adyacent.row && adyacent.getPlayerToken() == null && card.getTopAttack() < 5) {
                value--;
            }

            if(c.row > adyacent.row && adyacent.getPlayerToken() == null && card.getBottomAttack() < 5) {
                value--;
            }

            if(c.column < adyacent.column && adyacent.getPlayerToken() == null && card.getRightAttack() < 5) {
                value--;
            }

            if(c.column > adyacent.column && adyacent.getPlayerToken() == null && card.getLeftAttack() < 5) {
                value--;
            }
        }

        // Sumar uno cada vez que mis ataques sean mayores que el valor de las cartas del retador.
        int strongSides = 0;
        foreach(Cell adyacent in surroundingCells) {
            if(c.row < adyacent.row && adyacent.getPlayerToken() == null && card.getTopAttack() > 5) {
                strongSides++;
            }

            if(c.row > adyacent.row && adyacent.getPlayerToken() == null && card.getBottomAttack() > 5) {
                strongSides++;
            }

            if(c.column < adyacent.column && adyacent.getPlayerToken() == null && card.getRightAttack() > 5) {
                strongSides++;
            }

            if(c.column > adyacent.column && adyacent.getPlayerToken() == null && card.getLeftAttack() > 5) {
                strongSides++;
            }
        }
        // Integer division truncates. One weak side and one strong side give (3 + 1) / 4 = 1,
        // while two weak sides and no strong ones give 2 / 4 = 0.
        return (value + strongSides) / 4;
    }
}
