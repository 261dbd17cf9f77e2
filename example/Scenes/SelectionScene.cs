// The Selection scene, built in code as its scene file would hold it.
using UnityEngine;

public static class SelectionScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Selection", Build);
	}

	static void Build()
	{
	}
}
