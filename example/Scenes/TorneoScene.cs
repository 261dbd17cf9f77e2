// The Torneo scene, built in code as its scene file would hold it.
using UnityEngine;

public static class TorneoScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Torneo", Build);
	}

	static void Build()
	{
	}
}
