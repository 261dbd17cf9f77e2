/*
 * Plays the tutorial match by dragging between named hand slots and board cells. It checks whose
 * token sits where after each move, then the analytics and the pack reward that follow. Tutorial
 * boots with the tutorial unfinished and waits a second for Loading to open the Tutorial scene
 * through Carga.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static TestHost;

public class TutorialTests
{
	// Boots a player whose tutorial is pending: Loading opens Tutorial through Carga.
	static GameManager Tutorial()
	{
		TestHost.Boot(() => GameServer.user["tutorial_finished"] = 0);
		EngineHost.Wait(1);
		return GameManager.instance;
	}

	/// <summary>
	/// Fails with a null reference when the cell holds no token.
	/// </summary>
	static Player Owner(GameManager gm, int row, int column) { return gm.board.getCell(row, column).getPlayerToken().owner; }

	[Fact]
	public void TutorialFromItsSceneToThePackRewardAndOnToPacks()
	{
		GameManager gm = Tutorial();
		Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
		Assert.True(GameObject.Find("ManoTutorial"));
		Assert.Contains("[Analytics] CustomEvent Begin_Tutorial {login=Anonimous, referral=Not_Refered}", EngineHost.Logs);
		ExampleHost.Drag("TutorialCard0", "Cell_1_1");
		Assert.Contains("[Analytics] CustomEvent Finish_Tutorial_Step {step=DragDropSequence (DragDropSequence)}", EngineHost.Logs);
		Assert.Equal(gm.userPlayer, Owner(gm, 1, 1));
		EngineHost.Wait(3);
		Assert.Equal(gm.remotePlayer, Owner(gm, 1, 2));
		Assert.True(GameObject.Find("ManoTutorial"));
		// Playing at 0,2 is expected to take the rival's card at 1,2, which the rival takes back
		// on its next move.
		ExampleHost.Drag("HandCard0", "Cell_0_2");
		Assert.Equal(gm.userPlayer, Owner(gm, 1, 2));
		EngineHost.Wait(3);
		Assert.Equal(gm.remotePlayer, Owner(gm, 2, 2));
		Assert.Equal(gm.remotePlayer, Owner(gm, 1, 2));
		// For up to 20 rounds the user plays its first hand card on a random empty cell when it is
		// its turn, waiting 3 seconds each time for the rival.
		for (int i = 0; i < 20 && !gm.gameEnded; i++) {
			if (gm.IsPlayerTurn(gm.userPlayer)) ExampleHost.Drag("HandCard0", gm.board.getRandomEmptyCell().name);
			EngineHost.Wait(3);
		}
		EngineHost.Wait(3);
		Assert.True(gm.board.IsBoardFull());
		Assert.True(GameObject.Find("PackRewardScreen") && GameObject.Find("EndMatchDarkPanel") && gm.blurCamera.enabled);
		Assert.Contains("[Analytics] CustomEvent Finish_Tutorial_Step {step=Fase 7 - Se le da sobre}", EngineHost.Logs);
		Assert.Contains("[AppsFlyer] trackEvent first_game_finished ", EngineHost.Logs);
		ExampleHost.Tap("OpenPackButton");
		EngineHost.Step();
		Assert.Equal("Packs", SceneManager.GetActiveScene().name);
		NoErrors();
	}

	[Fact]
	public void DropOutsideTheCellASequenceAsksForGoesBackToTheHand()
	{
		GameManager gm = Tutorial();
		// At finds a card by position, so getting the same card afterwards shows the rejected drop
		// returned it to its slot. The sequence stays at FLIP.
		CardUI card = At("TutorialCard0");
		ExampleHost.Drag("TutorialCard0", "Cell_0_0");
		EngineHost.Wait(1);
		Assert.Null(gm.board.getCell(0, 0).getPlayerToken());
		Assert.Equal(card, At("TutorialCard0"));
		ExampleHost.Drag("TutorialCard0", "Cell_1_1");
		EngineHost.Wait(3);
		card = At("HandCard0");
		ExampleHost.Drag("HandCard0", "Cell_0_1");
		EngineHost.Wait(1);
		Assert.Null(gm.board.getCell(0, 1).getPlayerToken());
		Assert.Equal(card, At("HandCard0"));
		Assert.Equal(TutorialSequenceManager.TutorialSequences.FLIP, gm.GetTutorialSequence());
		NoErrors();
	}
}
