/*
 * A board square holding its row and column and the token placed on it (null while empty). Its
 * selection object is shown or hidden on demand.
 */
using UnityEngine;

public class Cell : MonoBehaviour {
	public int row;
	public int column;
	public GameObject selection;
	PlayerToken token;

	public PlayerToken getPlayerToken() {
		return token;
	}

	public void setPlayerToken(PlayerToken t) {
		token = t;
	}

	public Vector3 GetWorldPosition() {
		return transform.position;
	}

	public void SetSelected() {
		selection.SetActive(true);
	}

	public void SetUnselected() {
		selection.SetActive(false);
	}
}
