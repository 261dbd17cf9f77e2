using System;
using UnityEngine.UI;
using UnityEngine;

public static class UIOverlayManager {
	// A spinner over the whole screen (taps blocked) for that long; 0: until the end of the frame.
	public static void CreateTimedSpinner(float seconds) {
		UnityEngine.Object.Destroy(Panel("Spinner", 0.5f).gameObject, seconds);
	}
	// The message over the whole screen and an OK button that closes it.
	public static void CreateCoinsErrorOverlay(string message, Action onClose) {
		RectTransform rt = Panel("CoinsErrorOverlay", 0.7f);
		AddText(rt, "CoinsErrorText", message);
		AddButton(rt, "CoinsErrorOk", 0, onClose);
	}
	// The sell overlay over the whole screen: the price, confirm (one copy sold through the server) and cancel.
	public static void CreateTextOverlaySellCard(int cardId, int price, Action onSold, Action onCancel) {
		RectTransform rt = Panel("SellCardOverlay", 0.7f);
		AddText(rt, "SellText", I18NDictionary.Get("vender_carta") + " " + price);
		AddButton(rt, "SellConfirm", -130, () => {
			User.coins = GameServer.SellCard(cardId)["coins"].AsInt;
			CardData cd = CardRepository.GetCardData(cardId);
			cd.ReduceCounter();
			foreach (CardUI card in UnityEngine.Object.FindObjectsOfType<CardUI>())
				if (card.getCardData() == cd)
					card.Init(cd, card.isDetail, card.isActive);
			if (onSold != null) {
				onSold();
			}
		});
		AddButton(rt, "SellCancel", 130, onCancel);
	}
	static RectTransform Panel(string name, float alpha) {
		RectTransform rt = (RectTransform)new GameObject(name).transform;
		rt.position = new Vector3(360, 640, 0);
		rt.sizeDelta = new Vector2(720, 1280);
		rt.gameObject.AddComponent<Image>().color = new Color(0, 0, 0, alpha);
		return rt;
	}
	static void AddText(RectTransform overlay, string name, string text) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(overlay, false);
		go.AddComponent<Text>().text = text;
	}
	// A button that runs its action, if any, and closes the overlay.
	static void AddButton(RectTransform overlay, string name, float x, Action onClick) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(overlay, false);
		go.transform.localPosition = new Vector3(x, -150, 0);
		((RectTransform)go.transform).sizeDelta = new Vector2(220, 100);
		go.AddComponent<Image>();
		go.AddComponent<Button>().onClick.AddListener(() => {
			UnityEngine.Object.Destroy(overlay.gameObject);
			if (onClick != null) {
				onClick();
			}
		});
	}
	// The final screen's shot, shared on Facebook with the result and the score.
	public static void CreateGameFaccebookScreenshoot() {
		GameManager gm = GameManager.instance;
		Facebook.Unity.FB.FeedShare("screenshot.png", gm.resultText.text, gm.scoreText.text);
	}
}
