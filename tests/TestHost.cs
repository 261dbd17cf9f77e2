using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example host does, on a clean engine, for each test.
public static class TestHost
{
	public static void Boot()
	{
		EngineHost.Reset();
		ExampleHost.Start();
	}
}
