using System;
using UnityEngine.UI;
using UnityEngine;

public static class UIOverlayManager {
	public static void CreateTimedSpinner(float seconds) { }
	public static void CreateCoinsErrorOverlay(string message, Action onClose) { }
	// The sell overlay over the whole screen: the price, confirm (one copy sold through the server) and cancel.
	public static void CreateTextOverlaySellCard(int cardId, int price, Action onSold, Action onCancel) {
		GameObject overlay = new GameObject("SellCardOverlay");
		RectTransform rt = (RectTransform)overlay.transform;
		rt.position = new Vector3(360, 640, 0);
		rt.sizeDelta = new Vector2(720, 1280);
		overlay.AddComponent<Image>().color = new Color(0, 0, 0, 0.7f);
		GameObject text = new GameObject("SellText");
		text.transform.SetParent(rt, false);
		text.AddComponent<Text>().text = I18NDictionary.Get("vender_carta") + " " + price;
		Func<string, float, UnityEngine.Events.UnityAction, Button> button = (name, x, onClick) => {
			GameObject go = new GameObject(name);
			go.transform.SetParent(rt, false);
			go.transform.localPosition = new Vector3(x, -150, 0);
			((RectTransform)go.transform).sizeDelta = new Vector2(220, 100);
			go.AddComponent<Image>();
			Button b = go.AddComponent<Button>();
			b.onClick.AddListener(onClick);
			return b;
		};
		button("SellConfirm", -130, () => {
			User.coins = GameServer.SellCard(cardId)["coins"].AsInt;
			CardData cd = CardRepository.GetCardData(cardId);
			cd.ReduceCounter();
			foreach (CardUI card in UnityEngine.Object.FindObjectsOfType<CardUI>())
				if (card.getCardData() == cd)
					card.Init(cd, card.isDetail, card.isActive);
			UnityEngine.Object.Destroy(overlay);
			if (onSold != null) onSold();
		});
		button("SellCancel", 130, () => {
			UnityEngine.Object.Destroy(overlay);
			if (onCancel != null) onCancel();
		});
	}
	public static void CreateGameFaccebookScreenshoot() { }
}
