using UnityEngine;

public class HeaderManager : MonoBehaviour {
	public void SetHeaderInfo(Player user, Player rival) { }
	public void ActiveHeader() { }
}
