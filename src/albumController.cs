/*
 * Builds the album once in Start: catalogue cards fill pages of columns×rows cells, and a new page
 * starts every columns*rows cards with only the first shown. Each card is active when owned, and
 * the line-up row, if set, shows the user's line-up. AddCardLineUp appends an owned card not
 * already there while there is room, and Update pages on a sideways swipe over 100 pixels.
 */
using System.Collections.Generic;
using UnityEngine;

// The album of the Selection and Collection scenes: the catalogue's cards in pages (held cards active with
// their count, the others locked), swiped sideways unless a card is held, and the line-up row below.
public class albumController : MonoBehaviour {
	public bool swipeBlocked;
	public GameObject cardPrefab;
	public Transform album;
	public Transform lineUp;
	public int columns = 5;
	public int rows = 3;
	public Vector2 cell = new Vector2(140, 200);
	public Vector2 lineUpCell = new Vector2(90, 160);
	public float lineUpScale = 0.65f;

	private List<GameObject> pages = new List<GameObject>();
	private int page;
	private bool swiping;
	private float swipeStartX;

	void Start() {
		CargaInterescena.instance.LanzaCorutina();
		int i = 0;
		foreach (CardData cd in CardRepository.cards.Values) {
			int n = i++ % (columns * rows);
			if (n == 0) {
				GameObject p = new GameObject("Page_" + pages.Count);
				p.transform.SetParent(album, false);
				p.SetActive(pages.Count == 0);
				pages.Add(p);
			}
			// With 5×3 cells of 140×200, card n 0 sits at (-280, 200), top left, and n 7 at (0,
			// 0), the page centre.
			Vector2 at = new Vector2((n % columns - (columns - 1) / 2f) * cell.x, ((rows - 1) / 2f - n / columns) * cell.y);
			NewCard(pages[pages.Count - 1].transform, "Card_" + cd.Id, at).Init(cd, false, cd.counter > 0);
		}
		if (lineUp != null)
			foreach (CardData cd in User.lineUpCards.Values)
				ShowInLineUp(cd);
	}

	void Update() {
		if (Input.touchCount == 0)
			return;
		Touch t = Input.GetTouch(0);
		if (t.phase == TouchPhase.Began) {
			swiping = true;
			swipeStartX = t.position.x;
		}
		swiping &= !swipeBlocked;
		if (t.phase == TouchPhase.Ended && swiping && Mathf.Abs(t.position.x - swipeStartX) > 100f) {
			pages[page].SetActive(false);
			// Ending left of the start goes forward; otherwise adding Count-1 goes back, so with 4
			// pages page 0 wraps to 3.
			page = (page + (t.position.x < swipeStartX ? 1 : pages.Count - 1)) % pages.Count;
			pages[page].SetActive(true);
		}
	}

	CardUI NewCard(Transform parent, string cardName, Vector2 at) {
		GameObject go = Instantiate(cardPrefab, parent);
		go.name = cardName;
		go.transform.localPosition = at;
		return go.GetComponent<CardUI>();
	}

	public void AddCardLineUp(CardUI card) {
		CardData cd = card.getCardData();
		if (cd.counter <= 0 || User.lineUpCards.Count >= Config.NUM_PLAYERS_IN_LINE_UP || User.lineUpCards.ContainsKey(cd.Id))
			return;
		User.lineUpCards.Add(cd.Id, cd);
		ShowInLineUp(cd);
	}

	void ShowInLineUp(CardData cd) {
		int n = lineUp.childCount;
		// Eight slots per row, centred, with n being the cards already shown: slot 0 at x -3.5
		// cells, slot 7 at 3.5, and slot 8 starts the lower row.
		CardUI c = NewCard(lineUp, "LineUp_" + n, new Vector2((n % 8 - 3.5f) * lineUpCell.x, (n < 8 ? 0.5f : -0.5f) * lineUpCell.y));
		c.transform.localScale = Vector3.one * lineUpScale;
		c.Init(cd, true, true);
	}
}
