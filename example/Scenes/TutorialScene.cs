// The Tutorial scene, built in code as its scene file would hold it: the Game scene's parts with the tutorial's managers.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class TutorialScene
{
	/// <summary>
	/// Hands EngineHost the scene name "Tutorial", with Build as the method that makes the scene's
	/// objects.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("Tutorial", Build);
	}

	static void Build()
	{
		// The objects made here hang from root, directly or through a parent, so the scene is one
		// tree under "Tutorial".
		Transform root = Make.Obj("Tutorial", null, 360, 640).transform;
		// gm comes first because every builder below takes it, and some of them fill its fields.
		TutorialGameManager gm = Make.Obj("GameManager", root).AddComponent<TutorialGameManager>();
		GameScene.Board(Make.Obj("Board", root, 0, 100).AddComponent<TutorialBoardManager>(), gm);
		TutorialHandManager hand = Make.Obj("Hand", root, 0, -360).AddComponent<TutorialHandManager>();
		// The sound object is stored on gm and passed to the hand builder in the same expression.
		GameScene.Hand(hand, gm, gm.sound = GameScene.Sound(root));
		// The hand raised while the first sequence shows it: "TutorialCard0".."TutorialCard4".
		hand.posicionesTutorial = Enumerable.Range(0, 5).Select(i => (RectTransform)Make.Obj("TutorialCard" + i, hand.transform, -260 + 130 * i, 140).transform).ToList();
		GameScene.Players(root, gm, Make.Obj("UserPlayer", root).AddComponent<UserPlayer>(), Make.Obj("RemotePlayer", root, 0, 900).AddComponent<TutorialRemotePlayer>(), hand);
		gm.headerManager = GameScene.Header(root);
		Make.Obj("NetworkManager", root).AddComponent<NetworkManager>();
		// Emoji reads gm.headerManager, so it must stay after the header line that sets it.
		GameScene.Emoji(root, gm.headerManager);
		gm.playsAnimationManager = GameScene.PlaysAnimations(root);
		// The sequences in order, the first one active; each hint is a hand sprite over the cell it asks for.
		TutorialSequenceManager tsm = gm.tutorialSequenceManager = Make.Obj("TutorialSequenceManager", root).AddComponent<TutorialSequenceManager>();
		// Only the first two go through Sequence and get a hint sprite; BotSecondPlaySequence is
		// added bare, so its handSprite stays unset.
		tsm.sequences = new SequenceBase[] { Sequence<DragDropSequence>(tsm, 0, 25), Sequence<FlipSequence>(tsm, 150, -125), Make.Obj("BotSecondPlaySequence", tsm.transform).AddComponent<BotSecondPlaySequence>() };
		tsm.sequences[1].gameObject.SetActive(false);
		tsm.sequences[2].gameObject.SetActive(false);
		// Black at 0.8 alpha over 720 by 1280, hidden at start.
		Image dark = Make.Image("EndMatchDarkPanel", root, 0, 0, 720, 1280);
		dark.color = new Color(0, 0, 0, 0.8f);
		gm.endMatchDarkPanel = dark.gameObject;
		gm.endMatchDarkPanel.SetActive(false);
		gm.packRewardScreen = Make.Obj("PackRewardScreen", root, 0, 0, 720, 1280);
		Make.Image("Sobre", gm.packRewardScreen.transform, 0, 150, 300, 400);
		// The reward screen's only button calls gm.RestartGame.
		Make.Button("OpenPackButton", gm.packRewardScreen.transform, 0, -300, 300, 100, gm.RestartGame);
		gm.packRewardScreen.SetActive(false);
	}

	/// <summary>
	/// Makes a sequence object named after its type under the manager, with a hidden 100 by 100
	/// "ManoTutorial" image at x, y as its hint. raycastTarget is off so the image doesn't catch
	/// touches meant for the cards and cells beneath it.
	/// </summary>
	static SequenceBase Sequence<T>(TutorialSequenceManager tsm, float x, float y) where T : SequenceBase
	{
		SequenceBase sequence = Make.Obj(typeof(T).Name, tsm.transform).AddComponent<T>();
		Image sprite = Make.Image("ManoTutorial", sequence.transform, x, y, 100, 100);
		sprite.raycastTarget = false;
		sequence.handSprite = sprite.gameObject;
		sequence.handSprite.SetActive(false);
		return sequence;
	}
}
