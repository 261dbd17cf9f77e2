/*
 * Scripted tutorial opponent with a fixed identity and a line-up taken from the repository's
 * tutorial bot cards. Each turn it builds a new card object, lets the AI choose the cell and has
 * the board play the card.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialRemotePlayer : RemotePlayer {
    override public void StartBot() {
        base.StartBot();
		SetUserID("0");
        SetUsername("John Doe");
        SetDivision(MAX_DIVISION);
        SetTeamID(FranchiseUtil.GetRandomTeamID());
    }

    public override void PlayCard() {
        GameObject handCard = Instantiate(cardPrefab);
        CardUI botCard = handCard.GetComponent<CardUI>();

        botCard.transform.SetParent(this.gameObject.transform);
        botCard.Init(this, DrawCard(), 0);

        CardData cdChosen = null;
        Cell chosenCell = null;
        

        ai.ChoosePlay(new List<CardUI>(){ botCard }, out cdChosen, out chosenCell);

        gameManager.GetBoardManager().PlayCard(botCard, chosenCell);
    }

    public override void LoadLineUp() {
        //Se carga desde Repositorio
        remainingLineUpCards = new Dictionary<int, CardData> (CardRepository.GetbotLineUp());
    }

    protected override CardData GetRandomCard() {
        // Returns the first value in enumeration order, or null when the dictionary is empty.
        foreach(CardData card in remainingLineUpCards.Values) {
            return card;
        }
        return null;
    }
}
