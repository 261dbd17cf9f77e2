using UnityEngine;

public class OrbAnimator : MonoBehaviour {
	public void SetMaterial(Material material) { }
	public void LinkMaterial(int index) { }
}
