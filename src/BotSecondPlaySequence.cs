// The bot plays again (TutorialBotAI calls Finish and takes the second play cell); after it the match goes on freely.
public class BotSecondPlaySequence : SequenceBase {
	public override void StartSequence() {
		Gm.isBotSecondPlaySequence = true;
		Gm.remotePlayer.PrepareNextHandToPlay();
	}

	public void Finish() {
		Gm.isBotSecondPlaySequence = false;
		Gm.SetAsSequencesFinished();
		Next();
	}
}
