// The Collection scene, built in code as its scene file would hold it.
using UnityEngine;

public static class CollectionScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Collection", Build);
	}

	static void Build()
	{
	}
}
