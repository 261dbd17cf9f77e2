/*
 * Handles a card in the lineup selection album. A tap adds it straight to the lineup. Holding it
 * for bigCardTimer seconds, or dragging it, spawns a phantom copy that follows the first touch
 * while the original is hidden. On release the copy is destroyed, and the card is added only if
 * the copy sat in the lower half of the screen.
 */
using UnityEngine;

public class SelectionCardController : MonoBehaviour
{
	private albumController controller;
	private Vector2 pointerDownPos;
	public Vector2 dragAdjust;
	public float dragScale;
	private GameObject dragClone;
	private bool dragFlag;
	private bool pointerPressed;
	private float pointerPressedTimer;
	private CardUI parent;
	private float bigCardTimer = 0.2f;
	public void Init(CardUI _parent)
	{
		this.parent = _parent;
		// The album controller is found by object name; without it AddToLineUp does nothing.
		GameObject albumObject = GameObject.Find("AlbumController");
		if (albumObject != null) {
			this.controller = albumObject.GetComponent<albumController>();
		}
	}
	public void AddToLineUp()
	{
		if (this.controller != null) {
			this.controller.AddCardLineUp(this.parent);
		}
	}
	public void Hide()
	{
		this.parent.isActive = false;
		this.parent.isDetail = true;
		this.parent.newIcon.SetActive(false);
		this.parent.ShowCardGlow();
		this.parent.CaraA.SetActive(false);
		this.parent.CaraB.SetActive(false);
	}
	public void Show()
	{
		this.parent.isActive = true;
		this.parent.isDetail = false;
		this.parent.HideCardGlow();
		this.parent.CaraA.SetActive(true);
		this.parent.CaraB.SetActive(true);
	}
	public void CreatePhantomCard()
	{
		this.dragClone = UnityEngine.Object.Instantiate<GameObject>(base.gameObject);
		this.dragClone.GetComponent<CardUI>().Init(this.parent.getCardData(), true, true, 0);
		this.dragClone.transform.SetParent(base.transform.GetComponentInParent<Canvas>().transform);
		this.dragClone.transform.localScale = new Vector3(this.dragScale, this.dragScale, this.dragScale);
		this.dragClone.GetComponent<RectTransform>().sizeDelta = base.GetComponent<RectTransform>().sizeDelta;
	}
	public void BeginDrag()
	{
		if (!this.parent.isSeleccion) {
			return;
		}
		// Dragging starts only while the lineup holds fewer than Config.NUM_PLAYERS_IN_LINE_UP
		// cards.
		if (User.lineUpCards.Count < Config.NUM_PLAYERS_IN_LINE_UP) {
			this.dragFlag = true;
			if (!this.dragClone) {
				this.CreatePhantomCard();
			}
			this.Hide();
		}
	}
	public void PointerDown()
	{
		this.pointerDownPos = Input.GetTouch(0).position;
		this.pointerPressed = true;
		this.pointerPressedTimer = 0f;
		this.controller.swipeBlocked = true;
	}
	public void PointerUp()
	{
		this.pointerPressed = false;
		this.dragFlag = false;
		this.controller.swipeBlocked = false;
		if (this.dragClone) {
			this.Show();
			// Screen y grows upward and Screen.height / 2 is integer division, so on a
			// 1920-pixel-high screen a copy at y 960 or below adds the card.
			if (this.dragClone.transform.position.y <= Screen.height / 2) {
				UnityEngine.Object.Destroy(this.dragClone.gameObject);
				this.dragClone = null;
				this.AddToLineUp();
			} else {
				UnityEngine.Object.Destroy(this.dragClone.gameObject);
				this.dragClone = null;
				this.Show();
			}
		} else {
			this.AddToLineUp();
		}
	}
	private void Update()
	{
		if (this.parent == null) {
			return;
		}
		// The hold timer runs only until a copy exists, so one copy is made per press and placed
		// at the press point plus dragAdjust.
		if (this.pointerPressed && !this.dragClone) {
			this.pointerPressedTimer += Time.deltaTime;
			if (this.pointerPressedTimer >= this.bigCardTimer) {
				this.CreatePhantomCard();
				this.Hide();
				this.dragClone.transform.position = this.pointerDownPos + this.dragAdjust;
			}
		}
		if (this.dragFlag) {
			this.dragClone.transform.position = Input.GetTouch(0).position + this.dragAdjust;
		}
	}
}
