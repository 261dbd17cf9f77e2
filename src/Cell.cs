using UnityEngine;

public class Cell : MonoBehaviour {
	public int row;
	public int column;

	public PlayerToken getPlayerToken() { return null; }
	public void setPlayerToken(PlayerToken token) { }
	public Vector3 GetWorldPosition() { return transform.position; }
	public void SetSelected() { }
	public void SetUnselected() { }
}
