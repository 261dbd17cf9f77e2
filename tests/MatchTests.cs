/*
 * Plays matches in the Game scene, either against the bot after Home's Play button or on a scene
 * loaded directly. It checks card play, the turn timer, capture rules, the bot's choice of cell,
 * the board's look and chat. Put builds a token with the given side values and sets it on a cell,
 * so tests can arrange the board without playing cards. Tests that act set GameManager.turn to 1
 * and wait four seconds before using the hand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static TestHost;

public class MatchTests
{
	static GameManager Match()
	{
		return Match(() => { });
	}

	// Home's Play button opens Game through Carga, after a change to the server's data; the coin is still in the air.
	static GameManager Match(System.Action change)
	{
		TestHost.Boot(change);
		ExampleHost.Tap("PlayButton");
		EngineHost.Wait(1);
		return GameManager.instance;
	}

	static CardUI InSlot(int slot) { return At("HandCard" + slot); }

	static PlayerToken Put(GameManager gm, int row, int column, Player owner, int top, int bottom, int left, int right)
	{
		PlayerToken t = Object.Instantiate(gm.board.tokenPrefab);
		// The card id 900 + row*3 + column keeps ids apart for the cells used here; for example,
		// (3, 2) gives 911.
		t.Init(new CardData(900 + row * 3 + column, "T", 1, 1, top, bottom, left, right, false, 1, false), null, owner);
		gm.board.getCell(row, column).setPlayerToken(t);
		return t;
	}

	[Fact]
	public void WholeMatchAgainstTheBotEndsWithItsResult()
	{
		GameManager gm = Match();
		// Runs up to 60 rounds of four seconds each. On the user's turn the first hand card goes
		// to a random empty cell, and the bot plays on its own.
		for (int i = 0; i < 60 && !gm.gameEnded; i++) {
			EngineHost.Wait(4);
			if (!gm.gameEnded && gm.IsPlayerTurn(gm.userPlayer)) {
				ExampleHost.Drag("HandCard0", gm.board.getRandomEmptyCell().name);
			}
		}
		EngineHost.Wait(3);
		Assert.True(gm.board.IsBoardFull());
		int mine = gm.userPlayer.getScore(), rival = gm.remotePlayer.getScore();
		// The result text and the win count follow the final scores; a draw counts as no win.
		Assert.Equal(I18NDictionary.Get(mine > rival ? "final_win" : mine < rival ? "final_lose" : "final_draw"), gm.resultText.text);
		Assert.Equal(mine > rival ? 1 : 0, PlayerPrefs.GetInt("ganadas"));
		Assert.Equal(0, gm.userPlayer.afkPlayCounter);
		gm.shareToggle.isOn = true;
		ExampleHost.Tap("ContinueButton");
		EngineHost.Wait(2);
		Assert.Contains(EngineHost.Logs, l => l.StartsWith("[Facebook] FeedShare"));
		// The share and its analytics event are expected whatever the result was.
		Assert.Contains("[Analytics] CustomEvent Shared_game_won {}", EngineHost.Logs);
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
		// A destroyed Unity object converts to false, so this checks that the played card's UI is
		// gone.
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
		// With no move for TURN_TIME, the first hand card is played for the user at (0, 0) and
		// counted as one AFK play.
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
	public void CaptureRules(int row, int column, int dRow, int dColumn, int attack, bool isProtected, bool own, bool flips)
	{
		TestHost.Boot();
		SceneManager.LoadScene("Game");
		EngineHost.Step();
		GameManager gm = GameManager.instance;
		Player rival = own ? gm.userPlayer : gm.remotePlayer;
		// In the first case the defender sits at (2, 1), the top side of the attacker at (1, 1).
		// The attacker's up is 6 and its other sides 1. The defender's bottom, facing the
		// attacker, is 5 and its other sides are 9. Since 6 beats 5 the token flips; with an
		// attack of 5 the tie leaves it alone.
		int up = dRow > row ? attack : 1, down = dRow < row ? attack : 1, left = dColumn < column ? attack : 1, right = dColumn > column ? attack : 1;
		PlayerToken defender = Put(gm, dRow, dColumn, rival, dRow < row ? 5 : 9, dRow > row ? 5 : 9, dColumn > column ? 5 : 9, dColumn < column ? 5 : 9);
		defender.SetProtected(isProtected);
		Put(gm, row, column, gm.userPlayer, up, down, left, right);
		// ResolvePlay reports whether a token flipped, and one flip scores 1 for the user. When
		// the token is the user's own, it stays the user's and scores nothing.
		Assert.Equal(flips, gm.board.ResolvePlay(gm.board.getCell(row, column)));
		Assert.Equal<Player>(flips || own ? gm.userPlayer : gm.remotePlayer, defender.owner);
		Assert.Equal(flips ? 1 : 0, gm.userPlayer.getScore());
		NoErrors();
	}

	// Every card 9 up and left, 1 down and right: a card flips the token above it and the one on its left.
	// The bot's first answer can't flip (the first token is protected); its second is the cell flipping both.
	[Fact]
	public void TheBotPicksTheCellWhereItsCardFlips()
	{
		GameManager gm = Match(() => {
			foreach (System.Text.Json.Nodes.JsonNode card in GameServer.cards.AsArray()) {
				card["top"] = 9;
				card["left"] = 9;
				card["bottom"] = 1;
				card["right"] = 1;
			}
		});
		GameManager.turn = 1;
		EngineHost.Wait(4);
		foreach (string cell in new[] { "Cell_2_1", "Cell_3_2" }) {
			ExampleHost.Drag("HandCard0", cell);
			EngineHost.Wait(3);
		}
		// The bot's second card at (2, 2) takes (2, 1) on its left and (3, 2) above it, so the bot
		// holds all three cells and scores 2.
		Assert.All(new[] { gm.board.getCell(2, 2), gm.board.getCell(2, 1), gm.board.getCell(3, 2) },
			cell => Assert.Equal<Player>(gm.remotePlayer, cell.getPlayerToken().owner));
		Assert.Equal(2, gm.remotePlayer.getScore());
		NoErrors();
	}

	// Outside a tournament the court is the home side's: with the engine's seeded Random the bot's ALR starts.
	[Theory]
	[InlineData(false, TournamentRound.final, "#C89B6D", false)]
	[InlineData(true, TournamentRound.semiFinals, "#2B2B2B", true)]
	[InlineData(true, TournamentRound.final, "#1A1A1A", false)]
	public void CourtAndTokenLook(bool tournament, TournamentRound round, string court, bool overPaint)
	{
		TestHost.Boot();
		Tournament.round = round;
		PhotonManager.tournamentMatch = tournament;
		// The flag is static, so finally puts it back even on failure. One Step runs inside the
		// try so the first frame sees the flag set.
		try { SceneManager.LoadScene("Game"); EngineHost.Step(); } finally { PhotonManager.tournamentMatch = false; }
		GameManager gm = GameManager.instance;
		Assert.Equal(court, ExampleHost.ColorName(gm.board.mainCourt.color));
		Assert.Equal(overPaint, gm.board.overPaintArea[0].gameObject.activeSelf);
		ChangeBoard centre = Object.FindObjectOfType<ChangeBoard>();
		Assert.Equal(tournament, centre.centro.sprite == centre.centroTorneo);
		EngineHost.Wait(4);
		Assert.True(gm.gameStarted);
		PlayerToken token = Put(gm, 0, 0, gm.userPlayer, 3, 4, 5, 6);
		Material[] m = token.GetComponent<Renderer>().materials;
		// The player's BRX principal colour; the common rarity's base colour.
		Assert.Equal("#C8102E", ExampleHost.ColorName(m[1].color));
		Assert.Equal("#8D99AE", ExampleHost.ColorName(m[0].color));
		// Materials from index 4 on carry one number texture per side, in the order the values
		// were given to Put.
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
		// Picking a message closes the chat menu.
		Assert.False(GameObject.Find("EmojiMenu"));
		EngineHost.Wait(3);
		ExampleHost.Tap("ChatButton");
		ExampleHost.Tap("TEXT_HOLA");
		Assert.Contains("[Photon] RaiseEvent 1 EMOJI_ANGRY", EngineHost.Logs);
		Assert.Contains("[Photon] RaiseEvent 1 TEXT_HOLA", EngineHost.Logs);
		// Two messages raise two events but log Match_With_Chat only once, with the first message
		// and league 4.
		Assert.Single(EngineHost.Logs, l => l.Contains("Match_With_Chat"));
		Assert.Contains("[Analytics] CustomEvent Match_With_Chat {league=4, emoji=EMOJI_ANGRY}", EngineHost.Logs);
		ExampleHost.Rival("TEXT_GRACIAS");
		Assert.Equal(I18NDictionary.Get("chat_gracias"), GameObject.Find("ReceivedText").GetComponentInChildren<UnityEngine.UI.Text>().text);
		// Silence hides the rival's messages until it is tapped again.
		ExampleHost.Tap("SilenceButton");
		ExampleHost.Rival("EMOJI_CRYING");
		Assert.False(GameObject.Find("ReceivedEmojis"));
		ExampleHost.Tap("SilenceButton");
		ExampleHost.Rival("EMOJI_CRYING");
		Assert.True(GameObject.Find("ReceivedEMOJI_CRYING"));
		NoErrors();
	}
}
