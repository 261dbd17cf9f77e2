using UnityEngine;

public class PlayerToken : MonoBehaviour {
	public Player owner;
	public bool isProtected;

	public void Init(CardData data, Texture2D face, Player tokenOwner) { }
	public CardData getData() { return null; }
	public int getTopAttack() { return 0; }
	public int getBottomAttack() { return 0; }
	public int getLeftAttack() { return 0; }
	public int getRightAttack() { return 0; }
	public void MoveTo(Vector3 position) { }
	public void SetProtected(bool value) { }
	public void Flip(bool toUser) { }
	public void Highlight(string side, bool remoteOwner) { }
	public void ExpansiveWave() { }
}
