public static class I18NDictionary {
	public static string Get(string key) { return key; }
}
