/*
 * Runs the card-placement board: a grid of Cell objects indexed by row and column, a target cell
 * chosen while dragging, and the capture rules. PlayCard is the entry point. It checks the target
 * and the turn, spawns a token for the card's owner, and lets ResolvePlay take over beaten
 * neighbours. It then hands control to GameManager to end the turn, and to show the final screen
 * once every cell is filled. Start must run before any lookup, because cellMatrix is only built
 * there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BoardManager : MonoBehaviour
{
	public static BoardManager instance;
	public int rows = 4;
	public int columns = 3;
	public Cell[] cellList;
	public PlayerToken tokenPrefab;
	public PlayerToken tokenEnemyPrefab;
	public GameManager gameManager;
	public bool isFirstPlay = true;
	public Image turnBoardBorder;
	public Sprite playOffLogotype;
	public Sprite finalPlayOffLogotype;
	protected Cell selectedCell;
	protected Cell[,] cellMatrix;
	private PlayerToken protectedToken;
	private Color colorHome;
	private Color colorRemote;
	private bool homeTurn;
	public bool isMouseDown;
	private PlayerToken selectedToken;
	[Header("Court Elements")]
	public List<Image> paintArea;
	public List<Image> overPaintArea;
	public Image mainCourt;
	public List<Image> paintAreaLines;
	public List<Image> courtLines;
	private List<UnityEngine.Object> pendingCard;
	private void Awake()
	{
		BoardManager.instance = this;
	}
	private void Start()
	{
		// Each Cell in cellList is placed by its own row and column, so each must lie within rows
		// by columns and together they must fill every slot. IsBoardFull and getNeighbours read
		// slots without null checks.
		this.cellMatrix = new Cell[this.rows, this.columns];
		this.isFirstPlay = true;
		foreach (Cell cell in this.cellList) {
			this.cellMatrix[cell.row, cell.column] = cell;
		}
	}
	/// <summary>
	/// Row-major scan that stops at the first empty cell. With the default 4 by 3 grid it returns
	/// true only after all 12 cells hold a token.
	/// </summary>
	public bool IsBoardFull()
	{
		for (int i = 0; i < this.rows; i++) {
			for (int j = 0; j < this.columns; j++) {
				if (this.cellMatrix[i, j].getPlayerToken() == null) {
					return false;
				}
			}
		}
		return true;
	}
	/// <summary>
	/// Keeps one deferred play as a two-item list, card at index 0 and cell at index 1, which
	/// PlayPendingCards casts back in that order.
	/// </summary>
	private void AddPendingCard(CardUI c, Cell cell)
	{
		if (this.pendingCard == null) {
			this.pendingCard = new List<UnityEngine.Object>();
		}
		this.pendingCard = new List<UnityEngine.Object>();
		this.pendingCard.Add(c);
		this.pendingCard.Add(cell);
	}
	public void PlayPendingCards()
	{
		if (this.pendingCard == null) {
			return;
		}
		this.PlayCard((CardUI)this.pendingCard[0], (Cell)this.pendingCard[1]);
		this.pendingCard = null;
	}
	/// <summary>
	/// A non-null cell argument replaces the current selection; with null, the cell picked while
	/// dragging is used. Returns false without changes when there is no target, the target already
	/// holds a token, the game has ended or it isn't the card owner's turn.
	/// </summary>
	public bool PlayCard(CardUI c, Cell cell = null)
	{
		if (cell != null) {
			this.selectedCell = cell;
		}
		if (this.selectedCell == null || this.selectedCell.getPlayerToken() != null || this.gameManager.gameEnded || !this.gameManager.IsPlayerTurn(c.GetOwner())) {
			return false;
		}
		// Before the game starts, a valid play is stored for PlayPendingCards instead of being
		// applied, and the method still reports false.
		if (!this.gameManager.gameStarted) {
			this.AddPendingCard(c, cell);
			return false;
		}
		base.StartCoroutine(this.gameManager.PlayCardPlayedSound());
		PlayerToken playerToken = UnityEngine.Object.Instantiate<PlayerToken>(this.getCorrectPrefab(c.GetOwner()));
		playerToken.transform.rotation = this.getCorrectPrefab(c.GetOwner()).transform.rotation;
		playerToken.Init(c.getCardData(), FaceLoader.instance.GetPlayerfaceTexture(c.getCardData().Id), c.GetOwner());
		Vector3 worldPosition = this.selectedCell.GetWorldPosition();
		// The token starts 12 units from the cell on z, and MoveTo carries it onto the cell.
		playerToken.transform.position = new Vector3(worldPosition.x, worldPosition.y, worldPosition.z - 12f);
		playerToken.MoveTo(worldPosition);
		this.selectedCell.setPlayerToken(playerToken);
		this.selectedCell.SetUnselected();
		c.GetOwner().DestroyCard(c);
		// Capture is resolved before the protection update below. The token protected on the first
		// play therefore stays immune while the second play is resolved, and is released only
		// afterwards.
		bool flipped = this.ResolvePlay(this.selectedCell);
		if (this.isFirstPlay) {
			playerToken.SetProtected(true);
			this.isFirstPlay = false;
			this.protectedToken = playerToken;
		} else {
			playerToken.SetProtected(false);
			this.protectedToken.SetProtected(false);
		}
		playerToken.ExpansiveWave();
		this.ChangeBoardTurnBorder(flipped, false);
		// Forwarded to GameManager only when the current turn isn't the remote player's. This
		// check runs before EndTurn, so it still sees the player who just played.
		if (!this.gameManager.IsPlayerTurn(this.gameManager.remotePlayer)) {
			this.gameManager.PlayCard(c, this.selectedCell);
		}
		this.gameManager.EndTurn();
		if (this.IsBoardFull()) {
			this.gameManager.ShowFinalScreen();
		}
		return true;
	}
	public void ChangeBoardTurnBorder(bool homeTurn, bool flipped = false)
	{
		base.StartCoroutine(this.ChangeBoardTurnBorderCoroutine(flipped));
	}
	/// <summary>
	/// With flipped true, the home/remote toggle waits 1.7 seconds before running. Each run inverts
	/// homeTurn once, so the border color alternates with every call.
	/// </summary>
	private IEnumerator ChangeBoardTurnBorderCoroutine(bool flipped)
	{
		if (flipped) {
			yield return new WaitForSeconds(1.7f);
		}
		this.homeTurn = !this.homeTurn;
		this.SetBorderBoardColor();
		yield break;
	}
	public void SetInitialBorder(bool _homeTurn)
	{
		int userTeamID = this.gameManager.userPlayer.GetTeamID();
		int remoteTeamID = this.gameManager.remotePlayer.GetTeamID();
		this.colorHome = FranchiseUtil.GetColorPrincipalTeam(userTeamID, true);
		this.colorRemote = FranchiseUtil.GetColorVisitanteEnfrentamiento(userTeamID, remoteTeamID);
		// The court takes the colors of the team whose turn opens the match: the user's team when
		// _homeTurn is true, otherwise the remote team.
		int idHome = (!_homeTurn) ? remoteTeamID : userTeamID;
		this.homeTurn = _homeTurn;
		this.SetBorderBoardColor();
		this.SetCourtColors(idHome);
	}
	private bool IsTournamentMatch()
	{
		return PhotonManager.IsTournamentMatch();
	}
	/// <summary>
	/// Outside tournaments the home team's configuration is used. Tournament matches use the
	/// playoff set, or the final set when the round is the final.
	/// </summary>
	private void SetCourtColors(int idHome)
	{
		FranchiseUtil.TeamConfiguration teamConfiguration;
		if (!this.IsTournamentMatch()) {
			teamConfiguration = FranchiseUtil.GetTeamConfiguration(idHome);
		} else if (Tournament.round == TournamentRound.final) {
			teamConfiguration = FranchiseUtil.GetFinalPlayoffCourtColors();
		} else {
			teamConfiguration = FranchiseUtil.GetPlayoffCourtColors();
		}
		this.SetColor(this.mainCourt, teamConfiguration.courtColor);
		foreach (Image imageTarget in this.paintArea) {
			this.SetColor(imageTarget, teamConfiguration.paintAreaColor);
		}
		foreach (Image imageTarget in this.overPaintArea) {
			this.SetColor(imageTarget, teamConfiguration.overPaintAreaColor);
		}
		foreach (Image imageTarget in this.paintAreaLines) {
			this.SetColor(imageTarget, teamConfiguration.paintLinesColor);
		}
		foreach (Image imageTarget in this.courtLines) {
			this.SetColor(imageTarget, teamConfiguration.paintLinesColor);
		}
	}
	/// <summary>
	/// A null color hides the image instead of tinting it.
	/// </summary>
	private void SetColor(Image imageTarget, string hexadecimalColor)
	{
		if (hexadecimalColor == null) {
			imageTarget.gameObject.SetActive(false);
		} else {
			imageTarget.color = FranchiseUtil.GetColor(hexadecimalColor);
		}
	}
	private void SetBorderBoardColor()
	{
		this.turnBoardBorder.color = ((!this.homeTurn) ? this.colorRemote : this.colorHome);
	}
	private PlayerToken getCorrectPrefab(Player p)
	{
		if (p.Equals(this.gameManager.userPlayer)) {
			return this.tokenPrefab;
		}
		return this.tokenEnemyPrefab;
	}
	private bool isRotateNeeded(Player p)
	{
		return !p.Equals(this.gameManager.userPlayer);
	}
	private bool isFlipToEnemy(Player p)
	{
		return !p.Equals(this.gameManager.userPlayer);
	}
	/// <summary>
	/// Row indices grow upward, so a lower row is the bottom side. For each neighbour the attacker
	/// beats, the attacker's owner scores one point, and the neighbour's token flips and takes that
	/// owner. Flip gets false when the beaten token belonged to a UserPlayer. A count of 2 or 3
	/// flips is reported to the stats, and the count also picks the animations.
	/// </summary>
	public bool ResolvePlay(Cell c)
	{
		List<Cell> neighbours = this.getNeighbours(c);
		int flips = 0;
		foreach (Cell neighbour in neighbours) {
			if (this.MatchTwoCells(c, neighbour)) {
				PlayerToken playerToken = neighbour.getPlayerToken();
				if (playerToken != null) {
					flips++;
					this.HighlightPlay(c.getPlayerToken(), c, neighbour);
					c.getPlayerToken().owner.scorePoint(1);
					if (neighbour.getPlayerToken().owner.GetType() == typeof(UserPlayer)) {
						neighbour.getPlayerToken().Flip(false);
					} else {
						neighbour.getPlayerToken().Flip(true);
					}
					neighbour.getPlayerToken().owner = c.getPlayerToken().owner;
					playerToken = null;
				}
			}
		}
		this.gameManager.UpdateMatchStats(flips == 2, flips == 3);
		this.gameManager.PlayPlayAnimations(flips, c.getPlayerToken().getData().Rarity);
		return flips > 0;
	}
	/// <summary>
	/// The side is seen from the attacker: a defender in a lower row lights "bottom", and one in a
	/// lower column lights "left".
	/// </summary>
	public virtual void HighlightPlay(PlayerToken pt, Cell attackerCell, Cell defenderCell)
	{
		if (attackerCell.row > defenderCell.row) {
			pt.Highlight("bottom", pt.owner.Equals(this.gameManager.remotePlayer));
		}
		if (attackerCell.row < defenderCell.row) {
			pt.Highlight("top", pt.owner.Equals(this.gameManager.remotePlayer));
		}
		if (attackerCell.column > defenderCell.column) {
			pt.Highlight("left", pt.owner.Equals(this.gameManager.remotePlayer));
		}
		if (attackerCell.column < defenderCell.column) {
			pt.Highlight("right", pt.owner.Equals(this.gameManager.remotePlayer));
		}
	}
	/// <summary>
	/// Up to four orthogonal cells, fewer at edges; corner (0,0) yields only (1,0) and (0,1).
	/// </summary>
	public List<Cell> getNeighbours(Cell c)
	{
		List<Cell> neighbours = new List<Cell>();
		if (c.row > 0) {
			neighbours.Add(this.cellMatrix[c.row - 1, c.column]);
		}
		if (c.row < this.rows - 1) {
			neighbours.Add(this.cellMatrix[c.row + 1, c.column]);
		}
		if (c.column > 0) {
			neighbours.Add(this.cellMatrix[c.row, c.column - 1]);
		}
		if (c.column < this.columns - 1) {
			neighbours.Add(this.cellMatrix[c.row, c.column + 1]);
		}
		return neighbours;
	}
	public Cell getBottomNeighbour(Cell c)
	{
		if (c.row <= 0) {
			return null;
		}
		return this.cellMatrix[c.row - 1, c.column];
	}
	public Cell getTopNeighbour(Cell c)
	{
		if (c.row >= this.rows - 1) {
			return null;
		}
		return this.cellMatrix[c.row + 1, c.column];
	}
	public Cell getLeftNeighbour(Cell c)
	{
		if (c.column <= 0) {
			return null;
		}
		return this.cellMatrix[c.row, c.column - 1];
	}
	public Cell getRightNeighbour(Cell c)
	{
		if (c.column >= this.columns - 1) {
			return null;
		}
		return this.cellMatrix[c.row, c.column + 1];
	}
	/// <summary>
	/// An empty, protected or same-owner defender is never captured. Otherwise the attacker's
	/// facing value must be strictly greater than the defender's opposite one. For example, an
	/// attacker below with top 7 against bottom 7 fails, while 8 captures.
	/// </summary>
	public bool MatchTwoCells(Cell attacker, Cell defender)
	{
		if (defender.getPlayerToken() == null) {
			return false;
		}
		if (defender.getPlayerToken().isProtected) {
			return false;
		}
		if (defender.getPlayerToken().owner.Equals(attacker.getPlayerToken().owner)) {
			return false;
		}
		if (attacker.row < defender.row) {
			return attacker.getPlayerToken().getTopAttack() > defender.getPlayerToken().getBottomAttack();
		}
		if (attacker.row > defender.row) {
			return attacker.getPlayerToken().getBottomAttack() > defender.getPlayerToken().getTopAttack();
		}
		if (attacker.column < defender.column) {
			return attacker.getPlayerToken().getRightAttack() > defender.getPlayerToken().getLeftAttack();
		}
		return attacker.column <= defender.column || attacker.getPlayerToken().getLeftAttack() > defender.getPlayerToken().getRightAttack();
	}
	/// <summary>
	/// Returns the first empty cell in row-major order from row 0, or null when the board is full.
	/// </summary>
	public Cell getRandomEmptyCell()
	{
		for (int i = 0; i < this.rows; i++) {
			for (int j = 0; j < this.columns; j++) {
				if (this.cellMatrix[i, j].getPlayerToken() == null) {
					return this.cellMatrix[i, j];
				}
			}
		}
		return null;
	}
	public Cell getCell(int i, int j)
	{
		return this.cellMatrix[i, j];
	}
	/// <summary>
	/// Reselecting the same cell does nothing. newSelected must not be null; ClearSelectedCell
	/// drops the selection.
	/// </summary>
	public virtual void SetSelectedCell(Cell newSelected)
	{
		if (this.selectedCell == newSelected) {
			return;
		}
		if (this.selectedCell != null) {
			this.selectedCell.SetUnselected();
		}
		this.selectedCell = newSelected;
		this.selectedCell.SetSelected();
	}
	public virtual void ClearSelectedCell()
	{
		if (this.selectedCell != null) {
			this.selectedCell.SetUnselected();
		}
		this.selectedCell = null;
	}
	public Cell GetSelectedCell()
	{
		return this.selectedCell;
	}
}
