/*
 * Drives the in-match quick-chat panel. ShowMenu toggles the picker, and SendEmoji reads the
 * pressed EmojiButton, shows the choice locally and sends it through NetworkManager.
 * ShowReceivedEmoji displays the rival's message unless the rival is muted. Values below TEXT_HOLA
 * show one of the image objects; the rest show a localized line picked at random. Start swaps in
 * the OBDANOR object sets for one franchise, separately for the local and rival sides.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EmojiMenuController : MonoBehaviour
{
	public static EmojiMenuController instance;
	public GameObject EmojiMenu;
	public GameObject EmojiMenuOBDANOR;
	public GameObject EmojiWindow;
	public GameObject SentEmojisParent;
	public GameObject SentEmojisParentOBDANOR;
	public GameObject[] SentEmojis;
	public GameObject[] SentEmojisOBDANOR;
	public GameObject SentText;
	public GameObject ReceivedEmojisParent;
	public GameObject ReceivedEmojisParentOBDANOR;
	public GameObject[] ReceivedEmojis;
	public GameObject[] ReceivedEmojisOBDANOR;
	public GameObject ReceivedText;
	public GameObject MyHeaderPivotPoint;
	public GameObject RivalHeaderPivotPoint;
	public Camera HeaderCamera;
	public Image[] MisElementosColoreables;
	public Image[] RivalElementosColoreables;
	public string[] TextHolaOptions;
	public string[] TextBienJugadoOptions;
	public string[] TextGraciasOptions;
	public string[] TextAmenazaOptions;
	public string[] TextUpsOptions;
	public string[] TextAdiosOptions;
	public Image iconSilencioRival;
	public Sprite spriteRivalOn;
	public Sprite spriteRivalOff;
	private bool showingMenu;
	private bool rivalSilenced;
	public bool unaVezPorPartido = true;
	/// <summary>
	/// Numeric order matters: values 1 to 5 index the emoji arrays as value minus 1, and each
	/// comparison against TEXT_HOLA separates images from texts.
	/// </summary>
	public enum Emojis {
		NONE = 0,
		EMOJI_ANGRY = 1,
		EMOJI_SLEEPY = 2,
		EMOJI_EXCITED = 3,
		EMOJI_CRYING = 4,
		EMOJI_JOKER = 5,
		TEXT_HOLA = 6,
		TEXT_BIEN_JUGADO = 7,
		TEXT_GRACIAS = 8,
		TEXT_AMENAZA = 9,
		TEXT_UPS = 10,
		TEXT_ADIOS = 11,
	};
	void Awake()
	{
		EmojiMenuController.instance = this;
	}
	/// <summary>
	/// The sent-side swap depends on the user's current franchise and the received-side swap on the
	/// rival's team id, so the two sides can use different sets.
	/// </summary>
	void Start()
	{
		if (Services.instance.currentFranchise == Franchises.Belnotix) {
			this.SentEmojisParent = this.SentEmojisParentOBDANOR;
			this.SentEmojis = this.SentEmojisOBDANOR;
			this.EmojiMenu = this.EmojiMenuOBDANOR;
		}
		if (GameManager.instance.remotePlayer.GetTeamID() == (int)Franchises.Belnotix) {
			this.ReceivedEmojisParent = this.ReceivedEmojisParentOBDANOR;
			this.ReceivedEmojis = this.ReceivedEmojisOBDANOR;
		}
		this.SetMyColors();
	}
	private void SetMyColors()
	{
		Color colorPrincipalTeam = FranchiseUtil.GetColorPrincipalTeam(User.GetFranchiseID(), true);
		foreach (Image image in this.MisElementosColoreables) {
			image.color = colorPrincipalTeam;
		}
	}
	private void SetRivalColors()
	{
		Color colorPrincipalTeam = FranchiseUtil.GetColorPrincipalTeam(GameManager.instance.remotePlayer.GetTeamID(), false);
		foreach (Image image in this.RivalElementosColoreables) {
			image.color = colorPrincipalTeam;
		}
	}
	private Vector2 GetPivotPosition()
	{
		return RectTransformUtility.WorldToScreenPoint(this.HeaderCamera, this.MyHeaderPivotPoint.transform.position);
	}
	private Vector2 GetRivalPivotPosition()
	{
		return RectTransformUtility.WorldToScreenPoint(this.HeaderCamera, this.RivalHeaderPivotPoint.transform.position);
	}
	public void SendEmoji()
	{
		this.HideMenu();
		// The button comes from the EventSystem's current selection, so this must run from a click
		// on an object carrying an EmojiButton.
		EmojiButton button = EventSystem.current.currentSelectedGameObject.GetComponent<EmojiButton>();
		if (button.emoji == EmojiMenuController.Emojis.NONE) {
			return;
		}
		if (button.emoji < EmojiMenuController.Emojis.TEXT_HOLA) {
			this.ShowSentEmoji(button.emoji);
		} else {
			this.ShowSentText(button.emoji);
		}
		NetworkManager.instance.SendMessageEv(button.emoji);
		// unaVezPorPartido limits the analytics event to the first message sent while it is true.
		if (this.unaVezPorPartido) {
			AnalyticsPRINOTRA.Match_With_Chat(User.league, button.emoji.ToString());
			this.unaVezPorPartido = false;
		}
	}
	private void ShowSentText(EmojiMenuController.Emojis em)
	{
		this.SentText.SetActive(true);
		this.SentText.GetComponentInChildren<Text>().text = this.ChooseRandomText(em);
	}
	private void ShowSentEmoji(EmojiMenuController.Emojis em)
	{
		this.SentEmojisParent.SetActive(true);
		foreach (GameObject sentEmoji in this.SentEmojis) {
			sentEmoji.SetActive(false);
		}
		// EMOJI_CRYING (4) shows SentEmojis[3] after hiding the rest, so each array needs at least
		// five entries in enum order.
		this.SentEmojis[em - EmojiMenuController.Emojis.EMOJI_ANGRY].SetActive(true);
	}
	private void ShowReceivedText(EmojiMenuController.Emojis em)
	{
		this.ReceivedText.SetActive(true);
		this.ReceivedText.GetComponentInChildren<Text>().text = this.ChooseRandomText(em);
	}
	/// <summary>
	/// A muted rival's messages are dropped before any change. Otherwise the rival colors are
	/// reapplied on each received message.
	/// </summary>
	public void ShowReceivedEmoji(EmojiMenuController.Emojis em)
	{
		if (this.rivalSilenced) {
			return;
		}
		this.SetRivalColors();
		if (em >= EmojiMenuController.Emojis.TEXT_HOLA) {
			this.ShowReceivedText(em);
			return;
		}
		this.ReceivedEmojisParent.SetActive(true);
		foreach (GameObject receivedEmoji in this.ReceivedEmojis) {
			receivedEmoji.SetActive(false);
		}
		this.ReceivedEmojis[em - EmojiMenuController.Emojis.EMOJI_ANGRY].SetActive(true);
	}
	/// <summary>
	/// While a sent emoji or text is still visible the menu won't open. Otherwise each call flips
	/// it between shown and hidden.
	/// </summary>
	public void ShowMenu()
	{
		if (this.IsShowingSentMessage()) {
			return;
		}
		this.EmojiMenu.SetActive(!this.showingMenu);
		this.showingMenu = !this.showingMenu;
		Vector2 pivotPosition = this.GetPivotPosition();
	}
	/// <summary>
	/// Each call toggles muting, and the icon shows spriteRivalOff while muted.
	/// </summary>
	public void SilenceRival()
	{
		this.rivalSilenced = !this.rivalSilenced;
		this.iconSilencioRival.sprite = ((!this.rivalSilenced) ? this.spriteRivalOn : this.spriteRivalOff);
	}
	private bool IsShowingSentMessage()
	{
		return this.SentEmojisParent.GetActive() || this.SentText.GetActive();
	}
	private void HideMenu()
	{
		this.EmojiMenu.SetActive(false);
		this.showingMenu = false;
	}
	/// <summary>
	/// Random.Range with integer bounds excludes the upper bound, so the index stays within [0,
	/// Length), and each options array must be non-empty. The chosen entry is a localization key
	/// passed to I18NDictionary. Non-text values return an empty string.
	/// </summary>
	private string ChooseRandomText(EmojiMenuController.Emojis textType)
	{
		switch (textType) {
		case EmojiMenuController.Emojis.TEXT_HOLA:
			return I18NDictionary.Get(this.TextHolaOptions[UnityEngine.Random.Range(0, this.TextHolaOptions.Length)]);
		case EmojiMenuController.Emojis.TEXT_BIEN_JUGADO:
			return I18NDictionary.Get(this.TextBienJugadoOptions[UnityEngine.Random.Range(0, this.TextBienJugadoOptions.Length)]);
		case EmojiMenuController.Emojis.TEXT_GRACIAS:
			return I18NDictionary.Get(this.TextGraciasOptions[UnityEngine.Random.Range(0, this.TextGraciasOptions.Length)]);
		case EmojiMenuController.Emojis.TEXT_AMENAZA:
			return I18NDictionary.Get(this.TextAmenazaOptions[UnityEngine.Random.Range(0, this.TextAmenazaOptions.Length)]);
		case EmojiMenuController.Emojis.TEXT_UPS:
			return I18NDictionary.Get(this.TextUpsOptions[UnityEngine.Random.Range(0, this.TextUpsOptions.Length)]);
		case EmojiMenuController.Emojis.TEXT_ADIOS:
			return I18NDictionary.Get(this.TextAdiosOptions[UnityEngine.Random.Range(0, this.TextAdiosOptions.Length)]);
		default:
			return string.Empty;
		}
	}
}
