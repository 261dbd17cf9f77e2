using UnityEngine;

public class albumController : MonoBehaviour {
	public bool swipeBlocked;

	public void AddCardLineUp(CardUI card) { }
}
