using UnityEngine;
using UnityEngine.UI;

// Runs the shiny orb material's fill, on a card's image or a token's renderer.
public class OrbAnimator : MonoBehaviour {
	public float speed = 2f;
	Material material;

	public void SetMaterial(Material m) {
		material = m;
		GetComponent<Graphic>().material = m;
	}

	public void LinkMaterial(int index) {
		material = GetComponent<Renderer>().materials[index];
	}

	void Update() {
		if (material != null) {
			material.SetFloat(OrbVariable.FILL, 0.5f + 0.5f * Mathf.Sin(Time.time * speed));
		}
	}
}
