// The Tutorial scene, built in code as its scene file would hold it.
using UnityEngine;

public static class TutorialScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Tutorial", Build);
	}

	static void Build()
	{
	}
}
