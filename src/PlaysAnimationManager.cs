using UnityEngine;

public class PlaysAnimationManager : MonoBehaviour {
	public void PlayAnimation(int flips, int rarity) { }
}
