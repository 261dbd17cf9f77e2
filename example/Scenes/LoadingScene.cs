// The Loading scene, built in code as its scene file would hold it.
using UnityEngine;

public static class LoadingScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Loading", Build);
	}

	static void Build()
	{
	}
}
