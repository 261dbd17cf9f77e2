// The Collection scene, built in code as its scene file would hold it: the album over the whole screen,
// the collection's orb and the layered card face.
using UnityEngine;

public static class CollectionScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Collection", Build);
	}

	static void Build()
	{
		albumController album = SelectionScene.Album(6, -20);
		album.cell = new Vector2(140, 205);
		GameObject orb = Make.Obj("Orbe", album.transform.parent, 150, 622);
		orb.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Orb"));
		orb.AddComponent<OrbFill>();
		Color[] colors = { new Color(0.2f, 0.5f, 1f), new Color(1f, 0.8f, 0.2f), new Color(0.9f, 0.2f, 0.3f) };
		foreach (Color c in colors) {
			OrbColor oc = orb.AddComponent<OrbColor>();
			oc.surfaceColor = c;
			oc.accentColor = c * 1.2f;
			oc.baseColor = c * 0.5f;
			oc.enabled = c == colors[2];
		}
		orb.AddComponent<SampleOrbAnimator>();
		GameObject face = Make.Obj("CartaMulticapa", album.transform.parent, 250, 622);
		face.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Shaders autor/Mobile/Multicapa"));
		face.AddComponent<ControlDeTextura>();
	}
}
