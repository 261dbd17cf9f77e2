using System;
using UnityEngine.UI;
using UnityEngine;

public static class UIOverlayManager {
	// A spinner over the whole screen (taps blocked) for that long; 0: until the end of the frame.
	public static void CreateTimedSpinner(float seconds) {
		GameObject spinner = new GameObject("Spinner");
		((RectTransform)spinner.transform).position = new Vector3(360, 640, 0);
		((RectTransform)spinner.transform).sizeDelta = new Vector2(720, 1280);
		spinner.AddComponent<Image>().color = new Color(0, 0, 0, 0.5f);
		UnityEngine.Object.Destroy(spinner, seconds);
	}
	// The message over the whole screen and an OK button that closes it.
	public static void CreateCoinsErrorOverlay(string message, Action onClose) {
		GameObject overlay = new GameObject("CoinsErrorOverlay");
		RectTransform rt = (RectTransform)overlay.transform;
		rt.position = new Vector3(360, 640, 0);
		rt.sizeDelta = new Vector2(720, 1280);
		overlay.AddComponent<Image>().color = new Color(0, 0, 0, 0.7f);
		GameObject text = new GameObject("CoinsErrorText");
		text.transform.SetParent(rt, false);
		text.AddComponent<Text>().text = message;
		GameObject ok = new GameObject("CoinsErrorOk");
		ok.transform.SetParent(rt, false);
		ok.transform.localPosition = new Vector3(0, -150, 0);
		((RectTransform)ok.transform).sizeDelta = new Vector2(220, 100);
		ok.AddComponent<Image>();
		ok.AddComponent<Button>().onClick.AddListener(() => {
			UnityEngine.Object.Destroy(overlay);
			if (onClose != null) onClose();
		});
	}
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
	// The final screen's shot, shared on Facebook with the result and the score.
	public static void CreateGameFaccebookScreenshoot() {
		GameManager gm = GameManager.instance;
		Facebook.Unity.FB.FeedShare("screenshot.png", gm.resultText.text, gm.scoreText.text);
	}
}
