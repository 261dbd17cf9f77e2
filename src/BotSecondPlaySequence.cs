// The bot plays again (TutorialBotAI calls Finish and takes the second play cell); after it the match goes on freely.
public class BotSecondPlaySequence : SequenceBase {
	public override void StartSequence() {
		gm.isBotSecondPlaySequence = true;
		gm.remotePlayer.PrepareNextHandToPlay();
	}

	public void Finish() {
		gm.isBotSecondPlaySequence = false;
		gm.SetAsSequencesFinished();
		Next();
	}
}
