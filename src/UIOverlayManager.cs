using System;

public static class UIOverlayManager {
	public static void CreateTimedSpinner(float seconds) { }
	public static void CreateCoinsErrorOverlay(string message, Action onClose) { }
	public static void CreateTextOverlaySellCard(int cardId, int price, Action onSold, Action onCancel) { }
	public static void CreateGameFaccebookScreenshoot() { }
}
