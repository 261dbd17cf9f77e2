/*
 * Eases the shared material's _Fill value toward Fill each frame, and restores the original value
 * on destroy so the shared asset keeps it.
 */
using UnityEngine;

public class OrbFill : MonoBehaviour {

	private float startFill;
	private new Material material;

	public float AnimationSpeed = 5f;
	[Range (0f, 1f)]
	public float Fill = 1f;

	// Use this for initialization
	private void Awake () {
		material = GetComponent<MeshRenderer> ().sharedMaterial;
		startFill = material.GetFloat (OrbVariable.FILL);
	}

	private void OnDestroy () {
		material.SetFloat (OrbVariable.FILL, startFill);
	}

	// Update is called once per frame
	void Update () {
		// With speed 5 at 0.02 s per frame, t is 0.1, closing a tenth of the remaining gap each
		// frame.
		float t = Time.deltaTime * AnimationSpeed;

		material.SetFloat (OrbVariable.FILL, Mathf.Lerp (material.GetFloat (OrbVariable.FILL), Fill, t));
	}
}
