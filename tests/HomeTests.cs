/*
 * Taps through the Home scene and its settings panel, checking which buttons show, their
 * positions, sound and language state, the division helpers, the tournament logo and text tints.
 * Tests that need other server data pass TestHost.Boot an action that edits GameServer.user.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
	static void Tap(params string[] names) { foreach (string n in names) ExampleHost.Tap(n); }
	static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	static string Scene() { return SceneManager.GetActiveScene().name; }
	/// <summary>
	/// Gives one True or False per name for whether a '&lt;name&gt;Button' object exists. For
	/// example, 'SoundOn SoundOff' with only SoundOn present reads 'True False'.
	/// </summary>
	static string Shown(string names) { return string.Join(" ", Array.ConvertAll(names.Split(' '), n => GameObject.Find(n + "Button") != null)); }

	[Fact]
	public void ButtonOpensItsSceneThroughCarga()
	{
		TestHost.Boot();
		string seen = "";
		Tap("SelectionButton");
		// The scene is read before the first Step, so a path starting at Carga shows the tap
		// already left Home. A name is added only when it differs from the last one seen.
		for (int f = 0; f < 30; f++, EngineHost.Step()) if (!seen.EndsWith(Scene())) seen += " " + Scene();
		Assert.Equal(" Carga Selection", seen);
	}

	/// <summary>
	/// Each list holds the sound pair and then the Facebook pair, visible button first. Tapping the
	/// visible sound button flips the sound and swaps the pair; the Facebook pair is not rechecked.
	/// </summary>
	[Theory]
	[InlineData(true, "", "SoundOn SoundOff FacebookConnect FacebookLogout")]
	[InlineData(false, "1234", "SoundOff SoundOn FacebookLogout FacebookConnect")]
	public void SoundAndFacebookButtons(bool on, string facebookId, string buttons)
	{
		TestHost.Boot(() => { SoundManager.SetMasterSoundActive(on); GameServer.user["facebook_id"] = facebookId; });
		Tap("SettingsButton");
		Assert.Equal("True False True False", Shown(buttons));
		Tap(buttons.Split(' ')[0] + "Button");
		Assert.Equal(new[] { !on, !on }, new[] { SoundManager.IsMasterSoundActive(), SoundMenu.instance.audio.enabled });
		Assert.StartsWith("False True", Shown(buttons));
	}

	[Fact]
	public void SettingsLayoutMoreGamesAndLanguage()
	{
		TestHost.Boot();
		Tap("SettingsButton");
		AccountManager a = GameObject.FindObjectOfType<AccountManager>();
		Assert.Equal("Rookie", Find<Text>("NameText").text);
		string[] rows = "FacebookConnect Achievements SoundOn Language Ranking MoreGames PlayGamesLogout".Split(' ');
		for (int i = 0; i < rows.Length; i++) Assert.Equal(a.btnPositions[i + 1].position, GameObject.Find(rows[i] + "Button").transform.position);
		// The flag is static and outlives other tests, so it is cleared before More Games is
		// expected to log.
		ChartboostPRINOTRA.disabled = false;
		Tap("MoreGamesButton");
		Assert.Contains("[Chartboost] more games", EngineHost.Logs);

		Tap("LanguageButton", "Spanish");
		Image en = a.buttonLanguages[0], es = a.buttonLanguages[1];
		Assert.Equal(new[] { a.ButtonLanguageOff, a.LanguageTextColorOff, a.ButtonLanguageOn, a.LanguageTextColorOn },
			new[] { en.color, en.GetComponentInChildren<Text>(true).color, es.color, es.GetComponentInChildren<Text>(true).color });
		Assert.Equal("Spanish", PlayerPrefs.GetString("Language"));
		// This is true because Spanish differs from the language Home was built with.
		Assert.True(a.ShouldResetHome());
		Tap("CloseSettingsButton");
		EngineHost.Wait(1);
		Tap("TournamentButton");
		EngineHost.Wait(1);
		Assert.Equal("1000 monedas", Find<Text>("Recompensa1").text);
		Tap("ClosePopupButton", "BackButton");
		EngineHost.Wait(2);
		// Home built again; the same language keeps it.
		Tap("SettingsButton", "LanguageButton", "Spanish");
		Assert.False(GameObject.FindObjectOfType<AccountManager>().ShouldResetHome());
	}

	[Fact]
	public void TeamLogoAndDivisions()
	{
		TestHost.Boot();
		DivisionManager d = DivisionManager.instance;
		// Divisions 11 and 10 fall in different ranges, and 25 falls in none, which gives an unset
		// Color. Division 0 is the top range, and 5 has a popup while 4 does not.
		Assert.Equal(new[] { d.rangeDivision[0].color, d.rangeDivision[1].color, new Color() },
			new[] { d.GetColor(11), d.GetColor(10), d.GetColor(25) });
		Assert.True(d.IsMaxRange(0) && d.IsMaxDivision(0) && d.IsDivisionConPopup(5));
		Assert.False(d.IsMaxRange(1) || d.IsMaxDivision(1) || d.IsDivisionConPopup(4));
		// The tournament's end shows the player's team logo.
		Tournament.SignIn();
		Tournament.round = TournamentRound.final;
		Tournament.roundStatus = TournamentRoundStatus.won;
		CargaInterescena.instance.cargaEscena("Torneo");
		EngineHost.Wait(1);
		TeamLogoAdapter adapter = Find<TeamLogoAdapter>("Logo");
		Image logo = adapter.teamLogo;
		// Builds the sprite name, y position, width and hex colour, with the colour appended
		// without a space, as in Escudo_BRX 300 400#FFFFFF.
		Func<string> shown = () => logo.sprite?.name + " " + logo.rectTransform.anchoredPosition.y + " " + logo.rectTransform.sizeDelta.x + ExampleHost.ColorName(logo.color);
		Assert.Equal("Escudo_BRX 300 400#FFFFFF", shown());
		Action<int, Color?, string> shows = (team, color, want) => {
			adapter.Setup(team, color);
			Assert.Equal(want, shown());
		};
		string brx = "Escudo_BRX 300 400#FFFFFF";
		shows(2, Color.red, "Escudo_BOR 300 400#FF0000");
		// Unknown team 99 with no colour falls back to the BRX logo in white.
		shows(99, null, brx);
		// No width: placed, keeps its size, takes the colour.
		adapter.teamLogos[1] = new TeamLogoAdapter.TeamSelectorConfirmacionLogoPosition { posY = 10 };
		shows(2, Color.red, "Escudo_BOR 10 400#FF0000");
	}

	/// <summary>
	/// The Home label is white only when league and team are both non-zero; the Offer title colour
	/// follows the franchise.
	/// </summary>
	[Theory]
	[InlineData("Home", 3, 0, 3, "#313131")]
	[InlineData("Home", 3, 4, 0, "#313131")]
	[InlineData("Home", 3, 4, 3, "#FFFFFF")]
	[InlineData("Offer", 3, 0, 3, "#C8102E")]
	[InlineData("Offer", 2, 4, 3, "#000000")]
	public void TextTint(string scene, int franchise, int league, int team, string color)
	{
		TestHost.Boot(() => { GameServer.user["league"] = league; GameServer.user["franchise"] = team; });
		Services.instance.currentFranchise = (Franchises)franchise;
		CargaInterescena.instance.cargaEscena(scene);
		EngineHost.Wait(1);
		Assert.Equal(color, ExampleHost.ColorName(Find<Text>(scene == "Home" ? "Label" : "Title").color));
	}
}
