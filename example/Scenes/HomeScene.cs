// The Home scene, built in code as its scene file would hold it.
using UnityEngine;

public static class HomeScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Home", Build);
	}

	static void Build()
	{
	}
}
