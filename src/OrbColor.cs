using UnityEngine;

// One colour set of the orb: put on the orb material while enabled (SampleOrbAnimator enables one at a time).
public class OrbColor : MonoBehaviour {
	public Color surfaceColor = Color.white;
	public Color accentColor = Color.white;
	public Color baseColor = Color.white;

	void OnEnable() {
		Material m = GetComponent<Renderer>().sharedMaterial;
		m.SetColor(OrbVariable.SURFACE_COLOR, surfaceColor);
		m.SetColor(OrbVariable.ACCENT_COLOR, accentColor);
		m.SetColor(OrbVariable.BASE_COLOR, baseColor);
	}
}
