using System.Collections;
using UnityEngine;

// The bot plays the flip cell; then only the first card may be dragged, onto cell 0,2, where its numbers beat the bot's card.
public class FlipSequence : SequenceBase {
	public override void StartSequence() {
		gm.isFlipSequence = true;
		StartCoroutine(BotPlays());
	}

	IEnumerator BotPlays() {
		yield return new WaitForSeconds(1.5f);
		gm.remotePlayer.PlayCard();
		hand.BlockSelectionExceptCard(0);
		hand.GlowCardSkill(0);
		handSprite.SetActive(true);
	}

	public override void DisableHandSprite() {
		base.DisableHandSprite();
		hand.DisableGlowCardSkill(0);
	}

	public void FinishedPlayingCard() {
		gm.isFlipSequence = false;
		Next();
	}
}
