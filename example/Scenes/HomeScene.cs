// The Home scene, built in code as its scene file would hold it; and the Offer scene that Home opens.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class HomeScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Home", Build);
		EngineHost.RegisterScene("Offer", BuildOffer);
	}

	// A text in the team's colours, in Unity's default text colour until tinted.
	static void Tinted(string name, Transform parent, string text, float y = 0)
	{
		Text t = Make.Text(name, parent, text, 0, y);
		t.color = new Color(0.196f, 0.196f, 0.196f);
		t.gameObject.AddComponent<FranchiseTeamTextSecundarioTint>().coloresPrincipales = new List<FranchiseTeamTextSecundarioTint.FranchiseTeamTextTintConfig>();
	}

	static void Build()
	{
		Transform root = Make.Obj("Home", null, 360, 640).transform;
		HomeManager home = root.gameObject.AddComponent<HomeManager>();

		string[,] buttons = { { "PlayButton", "Game", "Play" }, { "SelectionButton", "Selection", "Line-up" }, { "CollectionButton", "Collection", "Collection" }, { "TournamentButton", "Torneo", "Tournament" }, { "OfferButton", "Offer", "Offers" } };
		for (int i = 0; i < buttons.GetLength(0); i++) {
			string scene = buttons[i, 1];
			Button b = Make.Button(buttons[i, 0], root, 0, 180 - i * 130, 420, 110, () => home.OpenScene(scene));
			Tinted("Label", b.transform, buttons[i, 2]);
		}
		Make.Button("SettingsButton", root, 290, 570, 100, 100, home.OpenSettings);
		// Below y -460 is left for the ads' banner.
		// Ads: the banner, the interstitial after two wins.
		Make.Obj("Banner").AddComponent<Banner>();
		Make.Obj("Intersitial").AddComponent<Intersitial>();

		GameObject panel = Make.Image("SettingsPanel", root, 0, 0, 720, 1280).gameObject;
		panel.SetActive(false);
		home.settingsPanel = panel;
		Transform p = panel.transform;
		AccountManager account = home.account = panel.AddComponent<AccountManager>();
		account.btnPositions = new RectTransform[8];
		for (int i = 0; i < 8; i++) {
			account.btnPositions[i] = (RectTransform)Make.Obj("Slot" + i, p, 0, 500 - i * 125).transform;
		}
		UnityAction none = () => { };
		account.nameAccount = Make.Text("NameText", p, "", 0, 500);
		account.facebookConnectButton = Make.Button("FacebookConnectButton", p, 0, 0, 420, 110, none).gameObject;
		account.facebookLogoutButton = Make.Button("FacebookLogoutButton", p, 0, 0, 420, 110, none).gameObject;
		account.GoogleLogrosButton = Make.Button("AchievementsButton", p, 0, 0, 420, 110, none);
		account.soundOnButton = Make.Button("SoundOnButton", p, 0, 0, 420, 110, account.SoundButton).gameObject;
		account.soundOffButton = Make.Button("SoundOffButton", p, 0, 0, 420, 110, account.SoundButton).gameObject;
		account.languageMore = Make.Button("LanguageButton", p, 0, 0, 420, 110, account.OpenLanguageSelector).gameObject;
		account.GoogleRankingButton = Make.Button("RankingButton", p, 0, 0, 420, 110, none);
		account.btnMoreApps = Make.Button("MoreGamesButton", p, 0, 0, 420, 110, account.MoreGamesButton);
		account.GooglePSLogout = Make.Button("PlayGamesLogoutButton", p, 0, 0, 420, 110, none);
		Make.Button("CloseSettingsButton", p, 290, 570, 100, 100, home.CloseSettings);

		GameObject holder = Make.Image("LanguageSelector", p, 0, 0, 720, 1280).gameObject;
		holder.SetActive(false);
		account.languageHolder = holder;
		account.ButtonLanguageOn = new Color(1f, 0.75f, 0f);
		account.ButtonLanguageOff = Color.gray;
		account.LanguageTextColorOn = Color.black;
		account.LanguageTextColorOff = Color.white;
		account.buttonLanguages = new List<Image>();
		string[] languages = { "English", "Spanish" };
		for (int i = 0; i < languages.Length; i++) {
			string language = languages[i];
			Button b = Make.Button(language, holder.transform, 0, 200 - i * 130, 420, 110, () => account.ChangeLanguageTo(language));
			Make.Text("Label", b.transform, language);
			account.buttonLanguages.Add(b.GetComponent<Image>());
		}
		Make.Button("CloseLanguageButton", holder.transform, 290, 570, 100, 100, account.CloseLanguageSelector);
	}

	static void BuildOffer()
	{
		Transform root = Make.Obj("Offer", null, 360, 640).transform;
		OfferManager offer = root.gameObject.AddComponent<OfferManager>();
		Tinted("Title", root, "Starter Pack", 300);
		Tinted("Type", root, "Cards", 100);
		Tinted("Quantity", root, "x5");
		Make.Button("CloseButton", root, 290, 570, 100, 100, offer.Close);
	}
}
