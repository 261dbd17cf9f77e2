/*
 * Moves one in-match card between hand and board. After the entry step, Update eases the card
 * toward its hand slot and marks it ready on arrival. A drag then follows the first touch and
 * raycasts the UI so the touched Cell becomes the board's selection. On release, BoardManager is
 * asked to play the card, which goes back to hand on failure. Both Init overloads are needed: one
 * supplies the CardUI whose faces are toggled, the other the managers and hand slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class IngameCardController : MonoBehaviour
{
	public bool rotable;
	private Animator animador;
	public float speed;
	private RectTransform handPosition;
	private bool readyToUse;
	private bool goingToHand;
	protected HandManager handManager;
	protected GameManager gameManager;
	public Vector2 dragAdjust;
	protected bool dragging;
	protected Player owner;
	protected CardUI parent;
	public float selectionScale = 1.5f;
	private bool isBlocked;
	public void Init(CardUI _parent)
	{
		this.parent = _parent;
	}
	public void Init(GameManager _gameManager, HandManager _handManager, RectTransform _handPosition)
	{
		this.animador = base.GetComponent<Animator>();
		this.animador.enabled = false;
		this.handManager = _handManager;
		this.gameManager = _gameManager;
		this.SetHandPosition(_handPosition);
	}
	public void SetHandPosition(RectTransform _handPosition)
	{
		this.handPosition = _handPosition;
	}
	/// <summary>
	/// The face follows the y rotation: face A within 90 degrees of 0, so for example 200 degrees
	/// shows face B.
	/// </summary>
	private void Update()
	{
		if (this.rotable) {
			float angle = Mathf.Abs(base.transform.eulerAngles.y % 360f);
			bool showCaraA = angle < 90f || angle > 270f;
			this.parent.CaraA.SetActive(showCaraA);
			this.parent.CaraB.SetActive(!showCaraA);
		}
		if (this.goingToHand) {
			if (this.IsCloseToFinalPosition()) {
				base.transform.position = this.handPosition.position;
				base.transform.rotation = this.handPosition.rotation;
				base.transform.localScale = this.handPosition.localScale;
				this.goingToHand = false;
				this.readyToUse = true;
			} else {
				// Each frame covers deltaTime times speed of the remaining gap, so the approach
				// slows down until IsCloseToFinalPosition snaps the card into place.
				float t = Time.deltaTime * this.speed;
				base.transform.position = Vector3.Lerp(base.transform.position, this.handPosition.position, t);
				base.transform.rotation = Quaternion.Lerp(base.transform.rotation, this.handPosition.rotation, t);
				base.transform.localScale = Vector3.Lerp(base.transform.localScale, this.handPosition.localScale, t);
			}
		}
		// With no touch, nothing updates during a drag. The first raycast hit carrying a Cell
		// becomes the selection; if there is none, the selection is cleared.
		if (this.dragging) {
			if (Input.touchCount <= 0) {
				return;
			}
			Vector2 touchPosition = Input.GetTouch(0).position;
			base.transform.position = touchPosition + this.dragAdjust;
			float scale = Mathf.Lerp(base.transform.localScale.x, this.selectionScale, Time.deltaTime * this.speed);
			base.transform.localScale = new Vector3(scale, scale, scale);
			PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
			pointerEventData.position = touchPosition;
			List<RaycastResult> results = new List<RaycastResult>();
			EventSystem.current.RaycastAll(pointerEventData, results);
			bool overCell = false;
			if (results.Count > 0) {
				foreach (RaycastResult result in results) {
					Cell cell = result.gameObject.GetComponent<Cell>();
					if (cell != null) {
						this.gameManager.GetBoardManager().SetSelectedCell(cell);
						overCell = true;
						break;
					}
				}
			}
			if (!overCell) {
				this.gameManager.GetBoardManager().ClearSelectedCell();
			}
		}
	}
	public void SetOwner(Player _owner)
	{
		this.owner = _owner;
	}
	public Player GetOwner()
	{
		return this.owner;
	}
	public void StartEntradaConFlip()
	{
		this.animador.enabled = true;
		this.animador.SetTrigger("Robar");
	}
	public void StartEntradaSinFlip()
	{
		this.OnEnterEnd();
	}
	/// <summary>
	/// The animator is switched off before movement starts, then HandManager.DrawCardToHand is
	/// called.
	/// </summary>
	public void OnEnterEnd()
	{
		this.animador.enabled = false;
		this.MoveToHand();
		this.handManager.DrawCardToHand();
	}
	public void MoveToHand()
	{
		this.goingToHand = true;
		this.readyToUse = false;
	}
	/// <summary>
	/// Compares squared distance, so 0.1 means roughly 0.32 units.
	/// </summary>
	protected bool IsCloseToFinalPosition()
	{
		return Mathf.Abs((base.transform.position - this.handPosition.position).sqrMagnitude) < 0.1f;
	}
	/// <summary>
	/// A drag is refused until the card has reached its hand slot.
	/// </summary>
	public void BeginDrag()
	{
		if (this.readyToUse) {
			this.SelectCard();
		}
	}
	public void PointerDown()
	{
	}
	public void PointerUp()
	{
		this.UnselectCard();
	}
	public virtual void SelectCard()
	{
		if (this.isBlocked) {
			return;
		}
		if (this.gameManager.IsTutorial()) {
			this.DoOnSelectTutorialSteps();
		}
		this.dragging = true;
		base.transform.SetAsLastSibling();
		this.gameManager.PlayCardMovementSound();
		HandManager.isDraggingCard = true;
	}
	private void DoOnSelectTutorialSteps()
	{
		TutorialSequenceManager.TutorialSequences tutorialSequence = this.gameManager.GetTutorialSequence();
		if (tutorialSequence == TutorialSequenceManager.TutorialSequences.DRAG_DROP) {
			DragDropSequence dragDropSequence = UnityEngine.Object.FindObjectOfType<DragDropSequence>();
			dragDropSequence.DisableHandSprite();
		}
		if (tutorialSequence == TutorialSequenceManager.TutorialSequences.FLIP) {
			FlipSequence flipSequence = UnityEngine.Object.FindObjectOfType<FlipSequence>();
			flipSequence.DisableHandSprite();
		}
	}
	/// <summary>
	/// Runs on every pointer release, even without a drag. With no selected cell,
	/// BoardManager.PlayCard returns false and the card returns to hand. The selection is cleared
	/// only after PlayCard, which reads it.
	/// </summary>
	public virtual void UnselectCard()
	{
		if (this.isBlocked) {
			return;
		}
		this.dragging = false;
		if (!this.CanPlayCard() || !this.gameManager.GetBoardManager().PlayCard(this.parent, null)) {
			this.MoveToHand();
		} else if (this.gameManager.IsTutorial()) {
			this.DoOnUnselectTutorialSteps();
		}
		this.gameManager.GetBoardManager().ClearSelectedCell();
		HandManager.isDraggingCard = false;
	}
	private void DoOnUnselectTutorialSteps()
	{
		TutorialSequenceManager.TutorialSequences tutorialSequence = this.gameManager.GetTutorialSequence();
		if (tutorialSequence == TutorialSequenceManager.TutorialSequences.DRAG_DROP) {
			UnityEngine.Object.FindObjectOfType<DragDropSequence>().FinishedPlayingCard();
		}
		if (tutorialSequence == TutorialSequenceManager.TutorialSequences.FLIP) {
			UnityEngine.Object.FindObjectOfType<FlipSequence>().FinishedPlayingCard();
		}
	}
	/// <summary>
	/// Outside the tutorial any cell passes here, and BoardManager still applies its own checks. In
	/// DRAG_DROP only cell (1,1) accepts the card, and in FLIP only (0,2); other tutorial sequences
	/// accept any selected cell.
	/// </summary>
	private bool CanPlayCard()
	{
		if (this.gameManager == null) {
			return false;
		}
		if (!this.gameManager.IsTutorial()) {
			return true;
		}
		Cell selectedCell = this.gameManager.GetBoardManager().GetSelectedCell();
		if (selectedCell == null) {
			return false;
		}
		if (this.gameManager.GetTutorialSequence() == TutorialSequenceManager.TutorialSequences.DRAG_DROP) {
			return selectedCell.row == 1 && selectedCell.column == 1;
		}
		return !(this.gameManager.GetTutorialSequence() == TutorialSequenceManager.TutorialSequences.FLIP) || (selectedCell.row == 0 && selectedCell.column == 2);
	}
	public void SetCardBlocked(bool _isBlocked)
	{
		this.isBlocked = _isBlocked;
	}
}
