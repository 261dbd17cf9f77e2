/*
 * One token on the board, holding its card data, owner and protection. Init stores the card and
 * passes its values to the texture controller. The side getters feed side-by-side comparisons,
 * such as the bot's. MoveTo starts a glide that Update eases toward the target each frame,
 * snapping onto it within 0.1 units. Flip, Highlight and SetProtected drive the Animator.
 */
using UnityEngine;

// A played card on the board, drawn by TokenTextureController; its Animator plays the effects.
public class PlayerToken : MonoBehaviour {
	static readonly string[] SIDES = { "top", "bottom", "left", "right" };
	public const float SPEED = 8f;

	public Player owner;
	public bool isProtected;
	CardData data;
	Vector3 target;
	bool moving;

	public void Init(CardData cardData, Texture2D face, Player tokenOwner) {
		data = cardData;
		owner = tokenOwner;
		GetComponent<TokenTextureController>().asignaTextura(data.Id, data.Top, data.Bottom, data.Left, data.Right, data.Rarity, data.Shiny);
	}

	public CardData getData() {
		return data;
	}

	public int getTopAttack() {
		return data.Top;
	}

	public int getBottomAttack() {
		return data.Bottom;
	}

	public int getLeftAttack() {
		return data.Left;
	}

	public int getRightAttack() {
		return data.Right;
	}

	public void SetTeamColors(int teamID, bool principal) {
		TokenTextureController textures = GetComponent<TokenTextureController>();
		textures.SetColorBorder(teamID);
		textures.SetColorText(teamID, principal);
	}

	public void MoveTo(Vector3 position) {
		target = position;
		moving = true;
	}

	void Update() {
		if (!moving) {
			return;
		}
		// Lerp by deltaTime × 8 covers a share of the remaining gap each frame, about 13% at 60
		// fps, so the glide slows near its end.
		transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * SPEED);
		moving = Vector3.Distance(transform.position, target) > 0.1f;
		if (!moving) {
			transform.position = target;
		}
	}

	public void SetProtected(bool value) {
		isProtected = value;
		GetComponent<Animator>().SetBool("Protegido", value);
	}

	// Turns to the new owner's side and colours.
	public void Flip(bool toUser) {
		GameManager gm = GameManager.instance;
		// toUser picks both whose team colours are used and whether the principal colour set
		// applies.
		SetTeamColors((toUser ? (Player)gm.userPlayer : gm.remotePlayer).GetTeamID(), toUser);
		GetComponent<Animator>().SetTrigger("Flip");
	}

	// The rival's token lies turned half round, so its sides show the other way.
	public void Highlight(string side, bool remoteOwner) {
		int i = System.Array.IndexOf(SIDES, side);
		// i ^ 1 swaps top with bottom (0 and 1) and left with right (2 and 3), so "top" on a rival
		// token triggers Highlight_bottom.
		GetComponent<Animator>().SetTrigger("Highlight_" + SIDES[remoteOwner ? i ^ 1 : i]);
	}

	public void ExpansiveWave() {
		GetComponent<Animator>().SetTrigger("ExpansiveWave");
	}
}
