// The Game scene, built in code as its scene file would hold it; its parts are public for the Tutorial scene.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
	public const string TOKEN = "Prefabs/PlayerToken", TOKEN_ENEMY = "Prefabs/PlayerTokenEnemy";
	static readonly string[] COIN = { "MonedaAzul", "MonedaLila", "RotateAzul", "RotateLila" };

	public static void Register()
	{
		EngineHost.RegisterScene("Game", Build);
		EngineHost.RegisterPrefab(TOKEN, () => Token("PlayerToken", 0));
		// The rival's token lies turned half round.
		EngineHost.RegisterPrefab(TOKEN_ENEMY, () => Token("PlayerTokenEnemy", 180));
		foreach (string piece in COIN) {
			EngineHost.RegisterPrefab("Prefabs/" + piece, () => Make.Image(piece, null).gameObject);
		}
	}

	// Materials named as TokenTextureController looks for them, "Fondo Cara" third.
	static GameObject Token(string name, float rotation)
	{
		GameObject go = Make.Obj(name);
		go.transform.rotation = Quaternion.Euler(0, 0, rotation);
		go.AddComponent<PlayerToken>();
		go.AddComponent<TokenTextureController>();
		go.AddComponent<OrbAnimator>();
		go.AddComponent<Animator>();
		string[] materials = { "Rareza", "Lado Azul", "Fondo Cara", "Cara", "N_Superior", "N_inferior", "N_Izquierda", "N_Derecha" };
		go.AddComponent<MeshRenderer>().sharedMaterials = materials.Select(n => new Material(Shader.Find("Token")) { name = n }).ToArray();
		return go;
	}

	static Sprite Art(string name)
	{
		return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero);
	}

	static void Build()
	{
		Transform root = Make.Obj("Game", null, 360, 640).transform;
		GameManager gm = Make.Obj("GameManager", root).AddComponent<GameManager>();
		Board(Make.Obj("Board", root, 0, 100).AddComponent<BoardManager>(), gm);
		HandManager hand = Make.Obj("Hand", root, 0, -360).AddComponent<HandManager>();
		Hand(hand, gm, gm.sound = Sound(root));
		Players(root, gm, Make.Obj("UserPlayer", root).AddComponent<UserPlayer>(), Make.Obj("RemotePlayer", root, 0, 900).AddComponent<RemotePlayer>(), hand);
		gm.headerManager = Header(root);
		Make.Obj("NetworkManager", root).AddComponent<NetworkManager>();
		Emoji(root, gm.headerManager);
		Coin(root, gm);
		gm.playsAnimationManager = PlaysAnimations(root);
		FinalScreen(root, gm);
		Make.Obj("Intersitial", root).AddComponent<Intersitial>();
	}

	// Court, turn border and cells "Cell_<row>_<column>", row 0 nearest the hand.
	public static void Board(BoardManager board, GameManager gm)
	{
		Transform b = board.transform;
		board.gameManager = gm;
		gm.board = board;
		board.tokenPrefab = EngineHost.GetPrefab(TOKEN).GetComponent<PlayerToken>();
		board.tokenEnemyPrefab = EngineHost.GetPrefab(TOKEN_ENEMY).GetComponent<PlayerToken>();
		board.turnBoardBorder = Deco("BordeTurno", b, 0, 490, 640);
		board.mainCourt = Deco("Pista", b, 0, 470, 620);
		board.paintArea = new[] { Deco("ZonaAbajo", b, -235, 200, 150), Deco("ZonaArriba", b, 235, 200, 150) }.ToList();
		board.overPaintArea = new[] { Deco("SobreZona", b, -260, 120, 100) }.ToList();
		board.paintAreaLines = new[] { Deco("LineaZona", b, -160, 200, 4) }.ToList();
		ChangeBoard change = Make.Obj("ChangeBoard", b).AddComponent<ChangeBoard>();
		change.centro = Deco("Centro", b, 0, 120, 120);
		change.centroTorneo = Art("CentroTorneo");
		board.courtLines = new[] { Deco("LineaCentral", b, 0, 470, 4), change.centro }.ToList();
		board.cellList = new Cell[12];
		for (int i = 0; i < 12; i++) {
			Cell cell = board.cellList[i] = Make.Image("Cell_" + i / 3 + "_" + i % 3, b, (i % 3 - 1) * 150, (i / 3 - 1.5f) * 150, 140, 140).gameObject.AddComponent<Cell>();
			cell.row = i / 3;
			cell.column = i % 3;
			cell.selection = Make.Image("Seleccion", cell.transform).gameObject;
			cell.selection.SetActive(false);
		}
	}

	static Image Deco(string name, Transform parent, float y, float w, float h)
	{
		Image image = Make.Image(name, parent, 0, y, w, h);
		image.raycastTarget = false;
		return image;
	}

	// Five slots "HandCard0".."HandCard4"; new cards come from the deck at the right.
	public static void Hand(HandManager hand, GameManager gm, SoundGameManager sound)
	{
		hand.cardPrefab = EngineHost.GetPrefab(CardUIPrefab.PATH).GetComponent<CardUI>();
		hand.gameManager = gm;
		hand.sound = sound;
		hand.initialPosition = (RectTransform)Make.Obj("Mazo", hand.transform, 420, 0).transform;
		hand.handPositions = Enumerable.Range(0, 5).Select(i => (RectTransform)Make.Obj("HandCard" + i, hand.transform, -260 + 130 * i, 0).transform).ToArray();
	}

	public static void Players(Transform root, GameManager gm, UserPlayer user, RemotePlayer remote, HandManager hand)
	{
		gm.userPlayer = user;
		gm.remotePlayer = remote;
		user.handManager = hand;
		remote.gameManager = gm;
		remote.cardPrefab = EngineHost.GetPrefab(CardUIPrefab.PATH);
		gm.blurCamera = Make.Obj("BlurCamera", root).AddComponent<Camera>();
		gm.blurCamera.enabled = false;
	}

	public static SoundGameManager Sound(Transform root)
	{
		SoundGameManager sound = Make.Obj("SoundGameManager", root).AddComponent<SoundGameManager>();
		sound.source = sound.gameObject.AddComponent<AudioSource>();
		sound.clips = new[] { "RepartirCartas", "robo", "MoverCarta", "PonerCarta", "Girar" }.Select(n => new AudioClip { name = n }).ToArray();
		return sound;
	}

	public static HeaderManager Header(Transform root)
	{
		HeaderManager header = Make.Obj("HeaderManager", root).AddComponent<HeaderManager>();
		header.header = Make.Obj("Header", root, 0, 560, 720, 120);
		header.header.SetActive(false);
		Transform h = header.header.transform;
		header.userName = Make.Text("UserName", h, "", -200, 20);
		header.userDivisionBg = Make.Image("UserDivision", h, -320, 20, 50, 50);
		header.userDivision = Make.Text("Text", header.userDivisionBg.transform);
		header.userScore = Make.Text("UserScore", h, "", -60, 0);
		header.rivalScore = Make.Text("RivalScore", h, "", 60, 0);
		header.rivalName = Make.Text("RivalName", h, "", 200, 20);
		header.rivalDivisionBg = Make.Image("RivalDivision", h, 320, 20, 50, 50);
		header.rivalDivision = Make.Text("Text", header.rivalDivisionBg.transform);
		header.rivalAvatar = Make.Image("RivalAvatar", h, 200, -30, 60, 60);
		return header;
	}

	static GameObject Bubble(string name, Transform parent, float x)
	{
		GameObject go = Make.Image(name, parent, x, 440, 200, 80).gameObject;
		go.AddComponent<DisableSelf>();
		// Its Animator enters "Show" each time it turns on; the clip ends calling DisableMe.
		Animator animator = go.AddComponent<Animator>();
		animator.RegisterEvent("Show", "DisableMe", 2.5f);
		animator.entryState = "Show";
		go.SetActive(false);
		return go;
	}

	static GameObject[] Faces(string prefix, GameObject parent)
	{
		return Enumerable.Range(1, 5).Select(i => Make.Image(prefix + (EmojiMenuController.Emojis)i, parent.transform).gameObject).ToArray();
	}

	// The chat: "ChatButton" opens the menu of EmojiButtons named after their Emojis; "SilenceButton" silences the rival.
	public static EmojiMenuController Emoji(Transform root, HeaderManager header)
	{
		EmojiMenuController emoji = Make.Obj("EmojiMenuController", root).AddComponent<EmojiMenuController>();
		Transform t = emoji.transform;
		Image chat = Make.Button("ChatButton", t, -310, 440, 80, 80, emoji.ShowMenu).GetComponent<Image>();
		emoji.iconSilencioRival = Make.Button("SilenceButton", t, 310, 440, 80, 80, emoji.SilenceRival).GetComponent<Image>();
		emoji.iconSilencioRival.sprite = emoji.spriteRivalOn = Art("RivalOn");
		emoji.spriteRivalOff = Art("RivalOff");
		GameObject menu = emoji.EmojiMenu = emoji.EmojiMenuOBDANOR = Make.Image("EmojiMenu", t, 0, 100, 700, 460).gameObject;
		for (int i = 1; i <= 11; i++) {
			EmojiMenuController.Emojis e = (EmojiMenuController.Emojis)i;
			float x = i <= 5 ? -240 + 120 * (i - 1) : -220 + 220 * ((i - 6) % 3), y = i <= 5 ? 100 : i <= 8 ? -20 : -140;
			Make.Button(e.ToString(), menu.transform, x, y, i <= 5 ? 100 : 200, 100, emoji.SendEmoji).gameObject.AddComponent<EmojiButton>().emoji = e;
		}
		menu.SetActive(false);
		GameObject sent = emoji.SentEmojisParent = emoji.SentEmojisParentOBDANOR = Bubble("SentEmojis", t, -200);
		GameObject received = emoji.ReceivedEmojisParent = emoji.ReceivedEmojisParentOBDANOR = Bubble("ReceivedEmojis", t, 200);
		emoji.SentEmojis = emoji.SentEmojisOBDANOR = Faces("Sent", sent);
		emoji.ReceivedEmojis = emoji.ReceivedEmojisOBDANOR = Faces("Received", received);
		Make.Text("Text", (emoji.SentText = Bubble("SentText", t, -200)).transform);
		Make.Text("Text", (emoji.ReceivedText = Bubble("ReceivedText", t, 200)).transform);
		emoji.MisElementosColoreables = new[] { chat, sent.GetComponent<Image>(), emoji.SentText.GetComponent<Image>() };
		emoji.RivalElementosColoreables = new[] { received.GetComponent<Image>(), emoji.ReceivedText.GetComponent<Image>() };
		emoji.TextHolaOptions = new[] { "chat_hola" };
		emoji.TextBienJugadoOptions = new[] { "chat_bien_jugado" };
		emoji.TextGraciasOptions = new[] { "chat_gracias" };
		emoji.TextAmenazaOptions = new[] { "chat_amenaza" };
		emoji.TextUpsOptions = new[] { "chat_ups" };
		emoji.TextAdiosOptions = new[] { "chat_adios" };
		emoji.MyHeaderPivotPoint = header.userName.gameObject;
		emoji.RivalHeaderPivotPoint = header.rivalName.gameObject;
		return emoji;
	}

	// The coin over the board: its animation turns it to the starting side (azul the user, lila the rival).
	public static void Coin(Transform root, GameManager gm)
	{
		gm.coin = Make.Obj("Moneda", root, 0, 100).AddComponent<MonedaData>();
		gm.coin.MonedaBase = Make.Image("MonedaBase", gm.coin.transform).gameObject;
		foreach (string piece in COIN) {
			typeof(MonedaData).GetField(piece).SetValue(gm.coin, EngineHost.GetPrefab("Prefabs/" + piece));
		}
		Animator coin = gm.coin.gameObject.AddComponent<Animator>();
		coin.RegisterEvent("Lanzar", "Cambio", 1f);
		coin.RegisterEvent("Lanzar", "SegundoCambio", 2f);
		coin.RegisterEvent("Lanzar", "Destroy_All", 2.9f);
	}

	public static PlaysAnimationManager PlaysAnimations(Transform root)
	{
		PlaysAnimationManager plays = Make.Obj("PlaysAnimations", root, 0, 100).AddComponent<PlaysAnimationManager>();
		plays.combos = new[] { "Doble", "Triple" }.Select(n => {
			GameObject go = Make.Image(n, plays.transform).gameObject;
			Make.Text("Text", go.transform, n + "!");
			go.AddComponent<DisableSelf>();
			go.AddComponent<Animator>().RegisterEvent("Play", "DisableMe", 1.5f);
			go.SetActive(false);
			return go;
		}).ToArray();
		return plays;
	}

	// The result with Continue (BtnComp) and its share toggle; then, once, the tournament-unlocked screen.
	public static void FinalScreen(Transform root, GameManager gm)
	{
		Image panel = Make.Image("FinalScreen", root, 0, 0, 720, 1280);
		panel.color = new Color(0, 0, 0, 0.8f);
		Transform f = panel.transform;
		gm.finalScreen = panel.gameObject;
		gm.resultText = Make.Text("Result", f, "", 0, 300);
		gm.scoreText = Make.Text("Score", f, "", 0, 200);
		BtnComp comp = panel.gameObject.AddComponent<BtnComp>();
		Image toggle = Make.Image("ShareToggle", f, 0, -80, 300, 80);
		Make.Text("Label", toggle.transform, "Facebook");
		comp.ActivateFacebook = gm.shareToggle = toggle.gameObject.AddComponent<Toggle>();
		Make.Button("ShareButton", f, 0, -180, 300, 80, comp.CompartirAmigos);
		Make.Button("ContinueButton", f, 0, -300, 300, 100, comp.Continuar);
		panel.gameObject.SetActive(false);
		GameObject unlocked = gm.tournamentScreen = Make.Image("TournamentUnlocked", root, 0, 0, 720, 1280).gameObject;
		Make.Text("Text", unlocked.transform, "Tournaments unlocked!", 0, 200);
		Make.Button("TournamentOkButton", unlocked.transform, 0, -300, 300, 100, unlocked.AddComponent<FinalScreenCongratulations>().GoHome);
		unlocked.SetActive(false);
	}
}
