using System.Collections;
using UnityEngine;

// The bot plays the flip cell; then only the first card may be dragged, onto cell 0,2, where its numbers beat the bot's card.
public class FlipSequence : SequenceBase {
	public override void StartSequence() {
		Gm.isFlipSequence = true;
		StartCoroutine(BotPlays());
	}

	IEnumerator BotPlays() {
		yield return new WaitForSeconds(1.5f);
		Gm.remotePlayer.PlayCard();
		Hand.BlockSelectionExceptCard(0);
		Hand.GlowCardSkill(0);
		handSprite.SetActive(true);
	}

	public override void DisableHandSprite() {
		base.DisableHandSprite();
		Hand.DisableGlowCardSkill(0);
	}

	public void FinishedPlayingCard() {
		Gm.isFlipSequence = false;
		Next();
	}
}
