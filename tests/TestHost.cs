using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example host does, on a clean engine and a server read afresh from its data files;
// returns with the first scene after Loading and Carga active (Home with the shipped data).
public static class TestHost
{
	public static void Boot()
	{
		Boot(() => { });
	}

	// After a change to saved or server data.
	public static void Boot(System.Action change)
	{
		EngineHost.Reset();
		GameServer.Load();
		change();
		ExampleHost.Start();
	}
}
