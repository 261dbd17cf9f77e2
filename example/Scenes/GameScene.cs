// The Game scene, built in code as its scene file would hold it.
using UnityEngine;

public static class GameScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Game", Build);
	}

	static void Build()
	{
	}
}
