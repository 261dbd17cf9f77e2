public class BotSecondPlaySequence : SequenceBase {
	public void Finish() { }
}
