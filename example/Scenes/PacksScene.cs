// The Packs scene, built in code as its scene file would hold it.
using UnityEngine;

public static class PacksScene
{
	public static void Register()
	{
		EngineHost.RegisterScene("Packs", Build);
	}

	static void Build()
	{
		Make.Obj("videoPrueba").AddComponent<videoPrueba>();
	}
}
