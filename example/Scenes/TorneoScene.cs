// The Torneo scene, built in code as its scene file would hold it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class TorneoScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Torneo", Build);
	}

	// The art is blank placeholders.
	static Sprite Blank(string name)
	{
		Texture2D t = new Texture2D(1, 1);
		t.name = name;
		return Sprite.Create(t, new Rect(0, 0, 1, 1), Vector2.zero);
	}

	static Text Label(string name, Transform parent, float y) { return Make.Text(name, parent, "", 0, y); }

	static void Build()
	{
		Transform root = Make.Obj("Torneo", null, 360, 640).transform;
		TournamentController tc = root.gameObject.AddComponent<TournamentController>();
		ImagenesTorneo img = tc.imagesContainer = Make.Obj("ImagenesTorneo", root).AddComponent<ImagenesTorneo>();
		img.anillos = new[] { Blank("anillo_oro"), Blank("anillo_plata"), Blank("anillo_bronce") };
		img.match_current = Blank("match_current");
		img.match_next = Blank("match_next");
		img.match_won = Blank("match_won");
		img.match_lost = Blank("match_lost");

		// The bracket: each round, and the reward its win reaches.
		tc.matches = new Image[3];
		tc.rewards = new RewardUIController[3];
		for (int i = 0; i < 3; i++) {
			float y = -250 + i * 250;
			tc.matches[i] = Make.Image("Round" + (i + 1), root, -150, y, 200, 200);
			Image border = Make.Image("Reward" + (i + 1), root, 150, y, 240, 120);
			RewardUIController r = tc.rewards[i] = border.gameObject.AddComponent<RewardUIController>();
			r.border = border;
			r.background = Make.Image("Background", border.transform, 0, 0, 220, 100);
			r.textField = Label("RewardText", border.transform, 0);
			r.padlock = Make.Obj("Padlock", border.transform).AddComponent<Animator>();
			r.tickLoser = Make.Obj("TickLoser", border.transform);
			r.tickLoser.SetActive(false);
		}
		tc.playButton = Make.Button("PlayButton", root, 0, -450, 420, 110, tc.Jugar).gameObject;
		tc.roundText = Label("RoundText", tc.playButton.transform, 0);
		Make.Button("BackButton", root, -290, 570, 100, 100, () => tc.OpenScene("Home"));

		// The sign-up popup, shown while unregistered.
		tc.popup = Make.Image("PopupOverlay", root, 0, 0, 720, 1280).gameObject;
		tc.popup.SetActive(false);
		Transform p = tc.popup.transform;
		PopupOverlay po = tc.popup.AddComponent<PopupOverlay>();
		po.recompensa1 = Label("Recompensa1", p, 300);
		po.recompensa2 = Label("Recompensa2", p, 250);
		po.recompensa3 = Label("Recompensa3", p, 200);
		po.lockedBlock = Make.Obj("LockedBlock", p, 0, -100, 600, 300);
		po.lockedBlock.SetActive(false);
		po.lockedMessage = Label("LockedMessage", po.lockedBlock.transform, 0);
		po.btnFree = Make.Button("FreeButton", p, 0, -100, 420, 110, po.PagarCoins).gameObject;
		po.btnFree.SetActive(false);
		po.btnCoins = Make.Button("CoinsButton", p, -150, -100, 260, 110, po.PagarCoins);
		po.coinsPriceText = Label("CoinsPrice", po.btnCoins.transform, 0);
		po.btnMoney = Make.Button("MoneyButton", p, 150, -100, 260, 110, po.PagarDinero);
		po.realmoneyPriceText = Label("MoneyPrice", po.btnMoney.transform, 0);
		Make.Button("ClosePopupButton", p, 290, 570, 100, 100, po.CerrarOverlay);

		// The end overlay: the medal (its animation ends in MedallaAS), then the reward.
		GameObject end = Make.Image("OverlayFinalTorneo", root, 0, 0, 720, 1280).gameObject;
		end.SetActive(false);
		Transform e = end.transform;
		OverlayFinalTorneo of = tc.overlayFinal = end.AddComponent<OverlayFinalTorneo>();
		of.fondoTintable = end.GetComponent<Image>();
		Image logo = Make.Image("Logo", e);
		of.logoFondo = logo.gameObject.AddComponent<TeamLogoAdapter>();
		of.logoFondo.teamLogo = logo;
		var at = new TeamLogoAdapter.TeamSelectorConfirmacionLogoPosition { posY = 300, width = 400 };
		of.logoFondo.teamLogos = new List<TeamLogoAdapter.TeamSelectorConfirmacionLogoPosition> { at, at };
		of.titulo = Label("Titulo", e, 450);
		of.subtitulo = Label("Subtitulo", e, 380);
		of.descripcion = Label("Descripcion", e, 320);
		of.win = Make.Obj("Win", e);
		of.anillo = Make.Image("Anillo", of.win.transform, 0, 50, 300, 300);
		of.win.AddComponent<Animator>().RegisterEvent("MedallaAlfa", "CambiarEscena", 1f);
		of.win.AddComponent<MedallaAS>();
		Make.Button("CollectButton", of.win.transform, 0, -250, 420, 110, tc.RecogerPremio);
		of.noWin = Make.Obj("NoWin", e);
		of.rewardObject = Make.Obj("RewardObject", e);
		of.rewardObject.SetActive(false);
		of.numPacks = Label("NumPacks", of.rewardObject.transform, 0);
		Make.Button("HomeButton", e, -150, -450, 260, 110, of.SalirMenuPrincipal);
		Make.Button("PacksButton", e, 150, -450, 260, 110, of.SalirTienda);
	}
}
