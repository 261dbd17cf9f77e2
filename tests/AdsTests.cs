using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AdsTests
{
	static void Boot(Franchises f)
	{
		TestHost.Boot();
		Services.instance.currentFranchise = f;
		EngineHost.Logs.Clear();
	}

	static void Load(string scene) { SceneManager.LoadScene(scene); EngineHost.Wait(0.5f); }

	static bool Logged(string s) { return EngineHost.Logs.Any(l => l.Contains(s)); }

	/// <summary>
	/// The banner is loaded and hidden for every franchise here, but shown only for Talravo and
	/// Psg. For Psg the unit id is the text Sin Franquicia.
	/// </summary>
	[Theory]
	[InlineData(Franchises.VelvaZa, "YOUR_ADMOB_BANNER_UNIT_ID_VELVAZA", false)]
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
		try {
			Load("Home");
			AdvertisementManager.DisableAdvertisements();
			Assert.Equal("[GoogleMobileAds] banner Hide YOUR_ADMOB_BANNER_UNIT_ID_ALRITO", EngineHost.Logs.Last(l => l.Contains("banner")));
			// Two wins would bring an interstitial in Game, as the next test shows; with ads off
			// none is made and the count stays at 2.
			PlayerPrefs.SetInt("ganadas", 2);
			EngineHost.Logs.Clear();
			Load("Game");
			Load("Home");
			Assert.False(Logged("[GoogleMobileAds] new") || Logged("Show"));
			Assert.Equal(2, PlayerPrefs.GetInt("ganadas"));
		} finally {
			// Disabling is lasting static state, so ads are switched back on even when an
			// assertion fails.
			TestHost.AdsBackOn();
		}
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
	[InlineData(Franchises.Mitafen, "ERROR")]
	public void AppsFlyerAppIdPerFranchise(Franchises f, string appId)
	{
		Boot(f);
		// Mitafen has no app id of its own and gets ERROR; the launch is tracked last, after the
		// key and id are set.
		AppsFlyerStart.Setup();
		Assert.Equal(appId, AppsFlyer.appID);
		Assert.Equal("YOUR_APPSFLYER_DEV_KEY", AppsFlyer.appsFlyerKey);
		Assert.Equal("[AppsFlyer] trackAppLaunch", EngineHost.Logs.Last());
	}
}
