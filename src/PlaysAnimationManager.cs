using UnityEngine;
using UnityEngine.UI;

// Two or more flips show a combo in the played card's rarity colour.
public class PlaysAnimationManager : MonoBehaviour {
	public GameObject[] combos;

	public void PlayAnimation(int flips, int rarity) {
		if (flips < 2) {
			return;
		}
		GameObject combo = combos[Mathf.Min(flips - 2, combos.Length - 1)];
		combo.GetComponent<Image>().color = RarityDontDestroy.instance.GetColoresRareza(rarity).colorBase;
		combo.SetActive(true);
		combo.GetComponent<Animator>().SetTrigger("Play");
	}
}
