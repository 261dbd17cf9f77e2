/*
 * Drives the Torneo scene through taps and played matches, checking sign-up, round progress and
 * the end of a tournament. Every test boots afresh and reaches Torneo through Open, so
 * CargaInterescena does the scene change. Ended skips play by forcing the round and its status
 * right after sign-in, while PlayRound plays a tournament match in Game and returns.
 * Payments.instance is swapped for a paying billing only inside a try whose finally restores the
 * previous one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TestHost;

public class TournamentTests
{
	/// <summary>
	/// GameObject.Find returns only active objects, so Shown is false for hidden ones and Text
	/// fails with a null reference on them.
	/// </summary>
	static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static void Ended(TournamentRound round, TournamentRoundStatus status)
	{
		TestHost.Boot();
		Tournament.SignIn();
		Tournament.round = round;
		Tournament.roundStatus = status;
		Open("Torneo");
	}

	/// <summary>
	/// A league above the minimum of 5 is locked. At league 4 a free entry shows only FreeButton;
	/// otherwise both the coin and the money buttons show.
	/// </summary>
	[Theory]
	[InlineData(6, false, "LockedBlock", "Tournaments open at division 5")]
	[InlineData(4, true, "FreeButton", "")]
	[InlineData(4, false, "CoinsButton", "500 0,99 €")]
	public void PopupViewsAndFreeEntry(int league, bool free, string view, string texts)
	{
		TestHost.Boot();
		User.league = league;
		User.FreeTournament = free;
		GameServer.user["free_tournament"] = free ? 1 : 0;
		Open("Torneo");
		Assert.Equal("1000 coins 3 packs 250 coins", Text("Recompensa1") + " " + Text("Recompensa2") + " " + Text("Recompensa3"));
		Assert.Equal(new[] { view == "LockedBlock", view == "FreeButton", view == "CoinsButton", view == "CoinsButton" },
			new[] { Shown("LockedBlock"), Shown("FreeButton"), Shown("CoinsButton"), Shown("MoneyButton") });
		if (league > 5) Assert.Equal(texts, Text("LockedMessage"));
		if (view == "CoinsButton") Assert.Equal(texts, Text("CoinsPrice") + " " + Text("MoneyPrice"));
		if (!free) return;
		ExampleHost.Tap("FreeButton");
		Assert.Equal(TournamentStatus.registered, Tournament.status);
		// The free entry leaves the booted user's 1500 coins untouched.
		Assert.Equal(1500, User.coins);
		Assert.False(User.FreeTournament);
		Assert.True(Shown("PlayButton") && !Shown("PopupOverlay"));
		NoErrors();
	}

	/// <summary>
	/// The entry costs 500, so 1500 leaves 1000 and registers. 400 is refused and stays 400, and
	/// the coins error's OK returns to the sign-up popup.
	/// </summary>
	[Theory]
	[InlineData(1500, 1000)]
	[InlineData(400, 400)]
	public void SignUpWithCoinsChargesOrIsRefused(int coins, int left)
	{
		TestHost.Boot();
		User.coins = coins;
		GameServer.user["coins"] = coins;
		Open("Torneo");
		ExampleHost.Tap("CoinsButton");
		Assert.Equal(left, User.coins);
		Assert.Equal(coins != left, Tournament.status == TournamentStatus.registered);
		Assert.Equal(coins == left, Shown("CoinsErrorOverlay"));
		if (coins == left) {
			Assert.Equal("Not enough coins", Text("CoinsErrorText"));
			ExampleHost.Tap("CoinsErrorOk");
			Assert.False(Shown("CoinsErrorOverlay"));
			Assert.True(Shown("PopupOverlay"));
		} else Assert.Equal("Quarter-final", Text("RoundText"));
		NoErrors();
	}

	[Fact]
	public void PayWithMoneyStaysUnpaidUnlessBillingPays()
	{
		TestHost.Boot();
		Open("Torneo");
		ExampleHost.Tap("MoneyButton");
		Assert.Contains("[Billing] buy tournament_entry for 0,99 €: not paid", EngineHost.Logs);
		Assert.Equal(TournamentStatus.unregistered, Tournament.status);
		Payments unpaid = Payments.instance;
		try {
			// PayingBilling calls back at once with an empty JSON object, which registers the
			// player. Coins stay at 1500 because this path charges none.
			Payments.instance = new PayingBilling();
			ExampleHost.Tap("MoneyButton");
		} finally { Payments.instance = unpaid; }
		Assert.Equal(TournamentStatus.registered, Tournament.status);
		Assert.Equal(1500, User.coins);
		Assert.Contains("[Analytics] CustomEvent Enter_Tournament_Payment {league=4}", EngineHost.Logs);
		Assert.Contains("[Analytics] CustomEvent Enter_Tournament_Payment {league=4}", EngineHost.Logs);
		Assert.True(Shown("PlayButton"));
		NoErrors();
	}

	// Billing that pays: only this test buys with it.
	class PayingBilling : Payments
	{
		public override void BuyProduct(PRINOTRAProduct product, System.Action<PRINOTRAProduct, SimpleJSON.JSONNode> callback)
		{
			callback(product, SimpleJSON.JSON.Parse("{}"));
		}
	}

	// A round from Torneo's play button: the Game scene as a tournament match, ended with that score, back to Torneo.
	static void PlayRound(int mine, int rival)
	{
		// Five seconds are left for Game to load and the match to start. IsTournamentMatch must be
		// false again once back in Torneo.
		ExampleHost.Tap("PlayButton");
		EngineHost.Wait(5f);
		GameManager gm = GameManager.instance;
		Assert.True(PhotonManager.IsTournamentMatch() && gm.gameStarted);
		gm.userPlayer.scorePoint(mine);
		gm.remotePlayer.scorePoint(rival);
		gm.ShowFinalScreen();
		EngineHost.Wait(3f);
		ExampleHost.Tap("ContinueButton");
		EngineHost.Wait(2f);
		Assert.Equal("Torneo", SceneManager.GetActiveScene().name);
		Assert.False(PhotonManager.IsTournamentMatch());
	}

	// The unlocked screen shows once, after a round; its way Home is no round.
	[Fact]
	public void TournamentsUnlockedScreenOnce()
	{
		// With just_allowed_tournaments set, the unlocked screen shows after the first round only,
		// and its OK leads Home. The second round is started from Home's PlayButton with no score
		// set, and it returns Home without the screen.
		TestHost.Boot(() => GameServer.user["just_allowed_tournaments"] = 1);
		Open("Torneo");
		ExampleHost.Tap("CoinsButton");
		// From Torneo, then from Home.
		foreach (bool first in new[] { true, false }) {
			ExampleHost.Tap("PlayButton");
			EngineHost.Wait(5f);
			GameManager.instance.ShowFinalScreen();
			EngineHost.Wait(3f);
			ExampleHost.Tap("ContinueButton");
			Assert.Equal(first, Shown("TournamentUnlocked"));
			if (first) {
				ExampleHost.Tap("TournamentOkButton");
			}
			EngineHost.Wait(2f);
			Assert.Equal("Home", SceneManager.GetActiveScene().name);
			Assert.False(PhotonManager.IsTournamentMatch());
		}
		NoErrors();
	}

	/// <summary>
	/// A reward slot counts as won when its Background child is inactive.
	/// </summary>
	static bool Won(int reward) { return !GameObject.Find("Reward" + reward).transform.Find("Background").gameObject.activeSelf; }

	[Fact]
	public void TournamentWonRoundByRound()
	{
		TestHost.Boot();
		Open("Torneo");
		ExampleHost.Tap("CoinsButton");
		// A win moves on a round and a draw replays it. 3-1 gives Semi-final, 2-2 stays there, 5-0
		// gives Final, and 4-3 wins all three rewards.
		PlayRound(3, 1);
		Assert.Equal("Semi-final", Text("RoundText"));
		Assert.True(Won(1) && !Won(2));
		PlayRound(2, 2);
		Assert.Equal("Semi-final", Text("RoundText"));
		PlayRound(5, 0);
		Assert.Equal("Final", Text("RoundText"));
		PlayRound(4, 3);
		Assert.True(Won(1) && Won(2) && Won(3));
		Assert.Equal("Champion!", Text("Titulo"));
		Assert.True(TournamentController.instance.torneoGanado);
		NoErrors();
	}

	[Fact]
	public void TournamentLostInTheFirstRound()
	{
		TestHost.Boot();
		Open("Torneo");
		ExampleHost.Tap("CoinsButton");
		PlayRound(1, 3);
		Assert.Equal("Knocked out!", Text("Titulo"));
		Assert.True(Shown("NoWin") && !Shown("Win"));
		// A quarter-final loss shows the loser tick on all three RewardUIController instances and
		// unregisters, so Torneo offers sign-up again.
		Assert.Equal(3, Object.FindObjectsOfType<RewardUIController>().Count(r => r.tickLoser.activeSelf));
		Assert.Equal(TournamentStatus.unregistered, Tournament.status);
		ExampleHost.Tap("HomeButton");
		Open("Torneo");
		Assert.True(Shown("PopupOverlay"));
		NoErrors();
	}

	/// <summary>
	/// Each ending pays the reward for how far the player got: a semi-final loss 250, a final loss
	/// 3 and a win 1000, matching Recompensa3, 2 and 1. Collect logs to PlayGames and unregisters,
	/// and 1.5 seconds later the overlay is gone while NumPacks keeps the amount.
	/// </summary>
	[Theory]
	[InlineData(TournamentRound.semiFinals, TournamentRoundStatus.lost, "Well played!", "X250")]
	[InlineData(TournamentRound.final, TournamentRoundStatus.lost, "So close!", "X3")]
	[InlineData(TournamentRound.final, TournamentRoundStatus.won, "Champion!", "X1000")]
	public void EndOverlayOutcomes(TournamentRound round, TournamentRoundStatus status, string title, string reward)
	{
		Ended(round, status);
		Assert.Equal(title, Text("Titulo"));
		Assert.True(Shown("Win"));
		Assert.Equal(TournamentStatus.registered, Tournament.status);
		Assert.Equal(reward, GameObject.Find("OverlayFinalTorneo").GetComponent<OverlayFinalTorneo>().numPacks.text);
		ExampleHost.Tap("CollectButton");
		Assert.Contains("[PlayGames] tournament played", EngineHost.Logs);
		Assert.Equal(TournamentStatus.unregistered, Tournament.status);
		EngineHost.Wait(1.5f);
		Assert.False(Shown("Win") || Shown("Titulo"));
		Assert.Equal(reward, Text("NumPacks"));
		NoErrors();
	}

	[Fact]
	public void ReviewAskedOnceAfterAWin()
	{
		// A lost final asks for no review. The two won finals that follow, left by Home and then
		// by Packs, log the request exactly once, and the last exit ends in Packs.
		Ended(TournamentRound.final, TournamentRoundStatus.lost);
		ExampleHost.Tap("HomeButton");
		EngineHost.Wait(1f);
		Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("[RateMyApp]"));
		foreach (string leave in new[] { "HomeButton", "PacksButton" }) {
			Tournament.SignIn();
			Tournament.round = TournamentRound.final;
			Tournament.roundStatus = TournamentRoundStatus.won;
			Open("Torneo");
			ExampleHost.Tap(leave);
			EngineHost.Wait(1f);
		}
		Assert.Single(EngineHost.Logs, "[RateMyApp] ask for review at gana_torneo");
		Assert.Equal("Packs", SceneManager.GetActiveScene().name);
		NoErrors();
	}
}
