using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MatchTests
{
	// Home's Play button opens Game through Carga; the coin is still in the air.
	static GameManager Match()
	{
		TestHost.Boot();
		ExampleHost.Tap("PlayButton");
		EngineHost.Wait(1);
		return GameManager.instance;
	}

	static CardUI InSlot(int slot)
	{
		Vector3 at = GameObject.Find("HandCard" + slot).transform.position;
		return Object.FindObjectsOfType<CardUI>().FirstOrDefault(c => c.transform.position == at);
	}

	static PlayerToken Put(GameManager gm, int row, int column, Player owner, int top, int bottom, int left, int right)
	{
		PlayerToken t = Object.Instantiate(gm.board.tokenPrefab);
		t.Init(new CardData(900 + row * 3 + column, "T", 1, 1, top, bottom, left, right, false, 1, false), null, owner);
		gm.board.getCell(row, column).setPlayerToken(t);
		return t;
	}

	static void NoErrors() { Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("ERROR")); }

	[Fact]
	public void WholeMatchAgainstTheBotEndsWithItsResult()
	{
		GameManager gm = Match();
		for (int i = 0; i < 60 && !gm.gameEnded; i++) {
			EngineHost.Wait(4);
			if (!gm.gameEnded && gm.IsPlayerTurn(gm.userPlayer)) {
				ExampleHost.Drag("HandCard0", gm.board.getRandomEmptyCell().name);
			}
		}
		EngineHost.Wait(3);
		Assert.True(gm.board.IsBoardFull());
		int mine = gm.userPlayer.getScore(), rival = gm.remotePlayer.getScore();
		Assert.Equal(I18NDictionary.Get(mine > rival ? "final_win" : mine < rival ? "final_lose" : "final_draw"), gm.resultText.text);
		Assert.Equal(mine > rival ? 1 : 0, PlayerPrefs.GetInt("ganadas"));
		Assert.Equal(0, gm.userPlayer.afkPlayCounter);
		gm.shareToggle.isOn = true;
		ExampleHost.Tap("ContinueButton");
		EngineHost.Wait(2);
		Assert.Contains(EngineHost.Logs, l => l.StartsWith("[Facebook] FeedShare"));
		Assert.Equal("Home", SceneManager.GetActiveScene().name);
		NoErrors();
	}

	[Fact]
	public void PlayedCardLeavesTheHandWhichClosesUpAndDraws()
	{
		GameManager gm = Match();
		GameManager.turn = 1;
		EngineHost.Wait(4);
		CardUI first = InSlot(0), second = InSlot(1);
		ExampleHost.Drag("HandCard0", "Cell_1_1");
		Assert.Equal(first.getCardData(), gm.board.getCell(1, 1).getPlayerToken().getData());
		Assert.False(first);
		EngineHost.Wait(4);
		Assert.Equal(second, InSlot(0));
		Assert.All(Enumerable.Range(0, 5), i => Assert.NotNull(InSlot(i)));
		NoErrors();
	}

	[Fact]
	public void PastTheTurnTimeACardIsPlayedForThePlayer()
	{
		GameManager gm = Match();
		GameManager.turn = 1;
		EngineHost.Wait(4);
		CardUI first = InSlot(0);
		EngineHost.Wait(GameManager.TURN_TIME);
		Assert.Equal(1, gm.userPlayer.afkPlayCounter);
		PlayerToken token = gm.board.getCell(0, 0).getPlayerToken();
		Assert.Equal(first.getCardData(), token.getData());
		Assert.Equal<Player>(gm.userPlayer, token.owner);
		NoErrors();
	}

	// The attacker at (row, column) faces the defender with `attack` on that side and 1 elsewhere;
	// the defender shows 5 toward it and 9 elsewhere, so only the right pair of sides can flip it.
	[Theory]
	[InlineData(1, 1, 2, 1, 6, false, false, true)]  // top
	[InlineData(1, 1, 0, 1, 6, false, false, true)]  // bottom
	[InlineData(1, 1, 1, 0, 6, false, false, true)]  // left
	[InlineData(1, 1, 1, 2, 6, false, false, true)]  // right
	[InlineData(1, 1, 2, 1, 5, false, false, false)] // equal values
	[InlineData(1, 1, 2, 1, 6, true, false, false)]  // protected
	[InlineData(1, 1, 2, 1, 6, false, true, false)]  // own token
	[InlineData(0, 0, 0, 1, 6, false, false, true)]  // corner
	[InlineData(3, 2, 2, 2, 6, false, false, true)]  // opposite corner
	[InlineData(3, 1, 3, 0, 6, false, false, true)]  // edge
	public void CaptureRules(int row, int column, int dRow, int dColumn, int attack, bool isProtected, bool own, bool flips)
	{
		TestHost.Boot();
		SceneManager.LoadScene("Game");
		EngineHost.Step();
		GameManager gm = GameManager.instance;
		Player rival = own ? (Player)gm.userPlayer : gm.remotePlayer;
		int up = dRow > row ? attack : 1, down = dRow < row ? attack : 1, left = dColumn < column ? attack : 1, right = dColumn > column ? attack : 1;
		PlayerToken defender = Put(gm, dRow, dColumn, rival, dRow < row ? 5 : 9, dRow > row ? 5 : 9, dColumn > column ? 5 : 9, dColumn < column ? 5 : 9);
		defender.SetProtected(isProtected);
		Put(gm, row, column, gm.userPlayer, up, down, left, right);
		Assert.Equal(flips, gm.board.ResolvePlay(gm.board.getCell(row, column)));
		Assert.Equal<Player>(flips || own ? gm.userPlayer : gm.remotePlayer, defender.owner);
		Assert.Equal(flips ? 1 : 0, gm.userPlayer.getScore());
		NoErrors();
	}

	[Fact]
	public void TheBotPicksTheCellWhereItsCardFlips()
	{
		TestHost.Boot();
		SceneManager.LoadScene("Game");
		EngineHost.Step();
		GameManager gm = GameManager.instance;
		Put(gm, 1, 1, gm.userPlayer, 3, 3, 3, 3);
		CardUI card = Object.Instantiate(EngineHost.GetPrefab(CardUIPrefab.PATH)).GetComponent<CardUI>();
		card.Init(gm.remotePlayer, new CardData(950, "B", 1, 1, 9, 1, 1, 1, false, 1, false), 0);
		CardData chosen;
		Cell cell;
		new BotAI().ChoosePlay(new System.Collections.Generic.List<CardUI> { card }, out chosen, out cell);
		Assert.Equal(card.getCardData(), chosen);
		Assert.Equal("Cell_0_1", cell.name);
	}

	[Theory]
	[InlineData(false, TournamentRound.final)]
	[InlineData(true, TournamentRound.semiFinals)]
	[InlineData(true, TournamentRound.final)]
	public void CourtAndTokenLook(bool tournament, TournamentRound round)
	{
		TestHost.Boot();
		Tournament.round = round;
		PhotonManager.tournamentMatch = tournament;
		try { SceneManager.LoadScene("Game"); EngineHost.Step(); } finally { PhotonManager.tournamentMatch = false; }
		GameManager gm = GameManager.instance;
		FranchiseUtil.TeamConfiguration court = !tournament ? FranchiseUtil.GetTeamConfiguration((GameManager.turn == 1 ? (Player)gm.userPlayer : gm.remotePlayer).GetTeamID())
			: round == TournamentRound.final ? FranchiseUtil.GetFinalPlayoffCourtColors() : FranchiseUtil.GetPlayoffCourtColors();
		Assert.Equal(FranchiseUtil.GetColor(court.courtColor), gm.board.mainCourt.color);
		Assert.Equal(court.overPaintAreaColor != null, gm.board.overPaintArea[0].gameObject.activeSelf);
		ChangeBoard centre = Object.FindObjectOfType<ChangeBoard>();
		Assert.Equal(tournament, centre.centro.sprite == centre.centroTorneo);
		EngineHost.Wait(4);
		Assert.True(gm.gameStarted);
		PlayerToken token = Put(gm, 0, 0, gm.userPlayer, 3, 4, 5, 6);
		Material[] m = token.GetComponent<Renderer>().materials;
		Assert.Equal(FranchiseUtil.GetColorPrincipalTeam(gm.userPlayer.GetTeamID(), true), m[1].color);
		Assert.Equal(RarityDontDestroy.instance.getColorRarezaToken(0, false), m[0].color);
		Assert.Equal(new[] { "n_3", "n_4", "n_5", "n_6" }, m.Skip(4).Select(x => x.GetTexture("_MainTex").name));
		NoErrors();
	}

	[Fact]
	public void EmojiSentReceivedAndSilenced()
	{
		Match();
		ExampleHost.Tap("ChatButton");
		ExampleHost.Tap("EMOJI_ANGRY");
		Assert.True(GameObject.Find("SentEMOJI_ANGRY"));
		Assert.False(GameObject.Find("EmojiMenu"));
		EngineHost.Wait(3);
		ExampleHost.Tap("ChatButton");
		ExampleHost.Tap("TEXT_HOLA");
		Assert.Contains("[Photon] RaiseEvent 1 EMOJI_ANGRY", EngineHost.Logs);
		Assert.Contains("[Photon] RaiseEvent 1 TEXT_HOLA", EngineHost.Logs);
		Assert.Single(EngineHost.Logs, l => l.Contains("Match_With_Chat"));
		ExampleHost.Rival("TEXT_GRACIAS");
		Assert.Equal(I18NDictionary.Get("chat_gracias"), GameObject.Find("ReceivedText").GetComponentInChildren<UnityEngine.UI.Text>().text);
		ExampleHost.Tap("SilenceButton");
		ExampleHost.Rival("EMOJI_CRYING");
		Assert.False(GameObject.Find("ReceivedEmojis"));
		ExampleHost.Tap("SilenceButton");
		ExampleHost.Rival("EMOJI_CRYING");
		Assert.True(GameObject.Find("ReceivedEMOJI_CRYING"));
		NoErrors();
	}
}
