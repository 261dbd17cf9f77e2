/*
 * Boots the game through TestHost with server data changed per case, then checks what start-up
 * leaves behind. It covers the first scene, the objects that persist across scenes, the parsed
 * user, card and config data, and the ads switch. It also covers scene changes through
 * CargaInterescena and menu music by scene. Every test begins with a Boot that resets the engine
 * and reloads the server data, and the ads switches are put back in a finally block.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static TestHost;

public class StartupTests
{
	/// <summary>
	/// Tutorial opens only when the tutorial is unfinished and active (0, 1). A finished tutorial
	/// (1, 1) or an inactive one (0, 0) both give Home.
	/// </summary>
	[Theory]
	[InlineData(1, 1, "Home")]
	[InlineData(0, 1, "Tutorial")]
	[InlineData(0, 0, "Home")]
	public void BootOpensFirstSceneWithData(int finished, int tutorialActive, string scene)
	{
		TestHost.Boot(() => { GameServer.user["tutorial_finished"] = finished; GameServer.config["config_tutorial_active"] = tutorialActive; });
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		// GameObject.Find returns only active objects, so each of these must both exist and be
		// active after the start.
		foreach (string o in new[] { "Services", "CargaInterescena", "SoundMenu", "DivisionManager", "RarityDontDestroy", "FaceLoader" })
			Assert.NotNull(GameObject.Find(o));
		Assert.Equal("Rookie", User.name);
		Assert.Equal(16, User.lineUpCards.Count);
		Assert.Equal(3, CardRepository.GetCardData(15).counter);
		Assert.Equal(0, CardRepository.GetCardData(21).counter);
		Assert.True(User.IsNewCard(17));
		Assert.True(User.CanAccessTournament());
		Assert.Equal(200, RarityDontDestroy.instance.GetPrice(RarityDontDestroy.Types.Mitica));
		Assert.Equal(TournamentStatus.unregistered, Tournament.status);
		NoErrors();
	}

	[Fact]
	public void CardRepositoryParsesAndAnswers()
	{
		// The assertions below see the state left by the second boot, so they also cover a boot
		// that follows another.
		TestHost.Boot();
		TestHost.Boot();
		Assert.Equal(22, CardRepository.CollectionWithoutSpecialCards());
		Assert.Equal("1,4,6,9,11,13,16,21", CardRepository.GetBotLineUpAsString());
		Assert.Equal(8, CardRepository.GetbotLineUp().Count);
		Assert.Equal(2, CardRepository.GetCardRarity(9));
		Assert.Contains(CardRepository.GetCardByRarity(4), new[] { 20, 21, 22 });
		Assert.Null(CardRepository.GetCardData(999));
		CardData top = CardRepository.GetCardData(23);
		Assert.True(top.Shiny && top.Rarity == 5 && top.Top == 10 && top.Position == 4 && top.TeamID == 3);
		// After DestroyRepository, Init with a single card replaces the data. No bot line-up comes
		// from that card, so the string is empty and the count is 0.
		CardRepository.DestroyRepository();
		CardRepository.Init(JSON.Parse("[{\"id\":7,\"rarity\":5,\"top\":1,\"bottom\":2,\"left\":3,\"right\":4,\"id_pos\":1,\"image_server\":1}]"));
		CardData c = CardRepository.GetCardData(7);
		Assert.True(c.TeamID == 1 && c.ServerImage && !c.Shiny && c.Bottom == 2);
		Assert.Equal("", CardRepository.GetBotLineUpAsString());
		Assert.Equal(0, CardRepository.CollectionWithoutSpecialCards());
	}

	[Fact]
	public void ConfigInitBranches()
	{
		// The push switches are cleared first, so the assertion below shows boot's config setting
		// them back to true.
		Config.localPushes_general = Config.localPushes_1 = Config.localPushes_15 = false;
		// Clearing the reward list before the start checks that boot leaves exactly three rewards
		// in it.
		TestHost.Boot(() => Tournament.GetRewardList().Clear());
		Assert.Equal(400, RarityDontDestroy.instance.GetPrice(RarityDontDestroy.Types.SuperMitica));
		Assert.Equal(10, RarityDontDestroy.instance.GetPrice(RarityDontDestroy.Types.Pro));
		Assert.Equal(500, Config.tournamentRegisterPrice);
		Assert.Equal(5, Config.tournamentMinLeague);
		Assert.Equal("packs 3", Tournament.GetReward(1).GetName() + " " + Tournament.GetReward(1).GetQuantity());
		Assert.Equal(3, Tournament.GetRewardList().Count);
		Assert.Equal("shirts 1 cards", Config.bundles[2].name + " " + Config.bundles[2].version + " " + Config.bundles[2].family);
		Assert.Equal("https://cdn.example.com/Android/", Config.urlBundles);
		Assert.True(Config.localPushes_general && Config.localPushes_1 && Config.localPushes_15 && !Config.localPushes_4);
		Config.localPushes_1 = false;
		// With the general switch at 0, the test expects localPushes_1 to keep its false value
		// even though its own key is 1.
		Config.Init(JSON.Parse("{\"config_localPushes_general\":0,\"config_localPushes_1\":1,\"config_tournament_price\":0,\"config_tournament_minLeague\":0}"));
		Assert.False(Config.localPushes_1);
		User.tutorialFinished = false;
		// A config with the tutorial inactive marks the user's tutorial as finished.
		Config.Init(JSON.Parse("{\"config_tutorial_active\":0,\"config_localPushes_general\":0,\"config_tournament_price\":0,\"config_tournament_minLeague\":0}"));
		Assert.True(User.tutorialFinished);
		Assert.False(User.CanAccessTournament());
	}

	[Theory]
	[InlineData(null, false)]
	[InlineData(1, false)]
	[InlineData(0, true)]
	public void AdsFollowConfig(int? active, bool disabled)
	{
		try {
			// A missing key leaves ads on, just as 1 does; only 0 disables them.
			TestHost.Boot(() => { if (active == null) GameServer.config.AsObject().Remove("config_advertisement_active"); else GameServer.config["config_advertisement_active"] = active.Value; });
			Assert.Equal(disabled, ChartboostPRINOTRA.disabled);
		} finally {
			TestHost.AdsBackOn();
		}
	}

	[Fact]
	public void CargaLoadsListedAndUnknownScenes()
	{
		TestHost.Boot();
		CargaInterescena.instance.cargaEscena("Friends");
		bool sawCarga = false;
		// Carga is active only between scenes, so each of the 30 steps is checked for it rather
		// than only the end state.
		for (int i = 0; i < 30; i++) { EngineHost.Step(); sawCarga |= SceneManager.GetActiveScene().name == "Carga"; }
		Assert.True(sawCarga);
		Assert.Equal("Friends", SceneManager.GetActiveScene().name);
		// An unknown scene name is expected to end in Home within a second.
		CargaInterescena.instance.LanzaCorutina();
		CargaInterescena.instance.cargaEscena("Nowhere");
		EngineHost.Wait(1f);
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void MusicByScene(int sound, bool onInFriends)
	{
		TestHost.Boot();
		AudioSource audio = SoundMenu.instance.audio;
		Assert.True(audio.enabled);
		SoundManager.SetMasterSoundActive(sound == 1);
		// A nonzero play position shows that entering Game rewinds the music to 0 as well as
		// disabling it.
		audio.time = 5;
		SceneManager.LoadScene("Game");
		EngineHost.Step();
		Assert.False(audio.enabled);
		Assert.Equal(0, audio.time);
		SceneManager.LoadScene("Friends");
		EngineHost.Step();
		Assert.Equal(onInFriends, audio.enabled);
		// Two reductions in a row leave the volume at 0.2, and after 1.1 seconds it is back at 1,
		// both compared to three decimals.
		SoundMenu.instance.ReduceMusicVolume(1f);
		SoundMenu.instance.ReduceMusicVolume(1f);
		Assert.Equal(0.2f, audio.volume, 3);
		EngineHost.Wait(1.1f);
		Assert.Equal(1f, audio.volume, 3);
	}
}
