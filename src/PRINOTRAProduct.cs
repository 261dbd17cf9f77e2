public class PRINOTRAProduct {
	public string GetLocalizedPrice() { return ""; }
}
