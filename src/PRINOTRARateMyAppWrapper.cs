public class PRINOTRARateMyAppWrapper {
	public static PRINOTRARateMyAppWrapper instance;

	public void SetPlacement(string placement) { }
	public void AskForReview() { }
}
