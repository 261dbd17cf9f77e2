/*
 * Drives the computer rival: StartBot gives it user ID "0", a random name, the user's division and
 * a random team, picks the tutorial or normal AI and calls DoStart. Its line-up copies the whole
 * catalogue, and each play request waits 1.5 seconds, then deals one card and plays it where the
 * AI chooses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The rival: the bot, playing from the catalogue shortly after its turn begins.
public class RemotePlayer : Player {
	static readonly string[] BOT_NAMES = { "Marcus", "Leo", "Hugo", "Nico" };

	public GameObject cardPrefab;
	public GameManager gameManager;
	protected BotAI ai;
	bool preparing;

	public virtual void StartBot() {
		SetUserID("0");
		SetUsername(BOT_NAMES[Random.Range(0, BOT_NAMES.Length)]);
		SetDivision(User.league);
		SetTeamID(FranchiseUtil.GetRandomTeamID());
		ai = gameManager.IsTutorial() ? new TutorialBotAI() : new BotAI();
		DoStart();
	}

	public override void LoadLineUp() {
		remainingLineUpCards = new Dictionary<int, CardData>(CardRepository.cards);
	}

	public void PrepareNextHandToPlay() {
		// A request made during the wait is dropped, not queued, so one card is played per wait.
		if (preparing) {
			return;
		}
		preparing = true;
		StartCoroutine(PlayAfterDelay());
	}

	IEnumerator PlayAfterDelay() {
		yield return new WaitForSeconds(1.5f);
		PlayCard();
		preparing = false;
	}

	public virtual void PlayCard() {
		CardUI botCard = Instantiate(cardPrefab, transform).GetComponent<CardUI>();
		botCard.Init(this, DrawCard(), GetTeamID());
		CardData cdChosen;
		Cell chosenCell;
		ai.ChoosePlay(new List<CardUI> { botCard }, out cdChosen, out chosenCell);
		gameManager.GetBoardManager().PlayCard(botCard, chosenCell);
	}
}
