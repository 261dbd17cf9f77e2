using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests
{
	static void Boot(Franchises f)
	{
		// The ads switches are statics of the session: back on for each test.
		foreach (var t in new[] { typeof(Banner), typeof(Intersitial) })
			t.GetField("active", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		TestHost.Boot();
		Services.instance.currentFranchise = f;
		EngineHost.Logs.Clear();
	}

	static void Load(string scene) { SceneManager.LoadScene(scene); EngineHost.Wait(0.5f); }

	static bool Logged(string s) { return EngineHost.Logs.Any(l => l.Contains(s)); }

	[Theory]
	[InlineData(Franchises.VelvaZa, "YOUR_ADMOB_BANNER_UNIT_ID_VELVAZA", false)]
	[InlineData(Franchises.Belnotix, "YOUR_ADMOB_BANNER_UNIT_ID_BELNOTIX", false)]
	[InlineData(Franchises.Talravo, "YOUR_ADMOB_BANNER_UNIT_ID_TALRAVO", true)]
	[InlineData(Franchises.Psg, "Sin Franquicia", true)]
	public void BannerOnHomePerFranchise(Franchises f, string unit, bool shown)
	{
		Boot(f);
		Load("Home");
		Assert.True(Logged("banner LoadAd " + unit) && Logged("banner Hide " + unit));
		Assert.Equal(shown, Logged("banner Show " + unit));
	}

	[Fact]
	public void AdsOffForGood()
	{
		Boot(Franchises.Alrito);
		Load("Home");
		AdvertisementManager.DisableAdvertisements();
		Assert.Equal("[GoogleMobileAds] banner Hide YOUR_ADMOB_BANNER_UNIT_ID_ALRITO", EngineHost.Logs.Last(l => l.Contains("banner")));
		PlayerPrefs.SetInt("ganadas", 2);
		EngineHost.Logs.Clear();
		Load("Game");
		Load("Home");
		Assert.False(Logged("[GoogleMobileAds] new") || Logged("Show"));
		Assert.Equal(2, PlayerPrefs.GetInt("ganadas"));
	}

	[Theory]
	[InlineData("Game", 2, true)]
	[InlineData("Home", 1, false)]
	public void InterstitialAfterTwoWins(string scene, int wins, bool shown)
	{
		Boot(Franchises.Mitafen);
		PlayerPrefs.SetInt("ganadas", wins);
		Load(scene);
		Assert.Equal(shown, Logged("interstitial Show YOUR_ADMOB_INTERSTITIAL_UNIT_ID_MITAFEN"));
		Assert.Equal(shown ? 0 : wins, PlayerPrefs.GetInt("ganadas"));
		Assert.Equal(scene == "Home", Logged("banner Show"));
	}

	[Fact]
	public void RewardedVideoInPacks()
	{
		Boot(Franchises.Alrito);
		Load("Packs");
		Assert.True(Logged("[Fyber] showing rewarded video"));
	}

	[Theory]
	[InlineData(Franchises.Belnotix, "YOUR_APP_ID_BELNOTIX")]
	[InlineData(Franchises.Quarora04, "YOUR_APP_ID_QUARORA04")]
	[InlineData(Franchises.Mitafen, "ERROR")]
	public void AppsFlyerAppIdPerFranchise(Franchises f, string appId)
	{
		Boot(f);
		AppsFlyerStart.Setup();
		Assert.Equal(appId, AppsFlyer.appID);
		Assert.Equal("YOUR_APPSFLYER_DEV_KEY", AppsFlyer.appsFlyerKey);
		Assert.Equal("[AppsFlyer] trackAppLaunch", EngineHost.Logs.Last());
	}

	static void Call(System.Type t, string method, object[] args) { t.GetMethod(method).Invoke(null, args); }

	[Theory]
	[InlineData("Purchased", "trackRichEvent af_purchase {af_currency=EUR, af_revenue=1.99}", 1.99f, "EUR", "1.99")]
	[InlineData("Finish", "trackEvent Finish_Game 7", 7)]
	[InlineData("first_game_finished", "trackEvent first_game_finished ")]
	[InlineData("tutorial_finished", "trackEvent tutorial_finished 0")]
	[InlineData("first_pack_opened", "trackEvent first_pack_opened 0")]
	[InlineData("facebook_login", "trackEvent facebook_login 0")]
	[InlineData("FirstTimeDepositor", "trackEvent first_time_depositor ")]
	[InlineData("WinFirstTwoGames", "trackEvent win_first_two_games ")]
	[InlineData("RegistrationEvent", "trackEvent registration ")]
	public void AppsFlyerEvents(string method, string log, params object[] args)
	{
		EngineHost.Reset();
		User.id = 4321;
		Call(typeof(AppsFlyerPRINOTRA), method, args);
		Assert.Contains("[AppsFlyer] setCustomerUserID 4321", EngineHost.Logs);
		Assert.Equal("[AppsFlyer] " + log, EngineHost.Logs.Last());
	}

	[Theory]
	[InlineData("Event_Begin_Tutorial", "Begin_Tutorial {login=Fb, referral=Not_Refered}", "Fb", "Not_Refered")]
	[InlineData("Event_Finish_Tutorial_Step", "Finish_Tutorial_Step {step=Fase 7}", "Fase 7")]
	[InlineData("Event_Shared_game_won", "Shared_game_won {}")]
	[InlineData("Match_With_Chat", "Match_With_Chat {league=3, emoji=EMOJI_ANGRY}", 3, "EMOJI_ANGRY")]
	[InlineData("Enter_Tournament_Payment", "Enter_Tournament_Payment {league=2}", 2)]
	public void AnalyticsEvents(string method, string log, params object[] args)
	{
		EngineHost.Reset();
		Call(typeof(AnalyticsPRINOTRA), method, args);
		Assert.Equal(new[] { "[Analytics] CustomEvent " + log }, EngineHost.Logs);
	}
}
