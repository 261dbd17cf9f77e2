using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example host does, on a clean engine and a server read afresh from its data files;
// returns with the first scene after Loading and Carga active (Home with the shipped data).
public static class TestHost
{
	public static void Boot()
	{
		Boot(() => { });
	}

	// After a change to saved or server data.
	public static void Boot(Action change)
	{
		EngineHost.Reset();
		GameServer.Load();
		change();
		ExampleHost.Start();
	}

	// A scene opened through Carga, as the game's buttons do.
	public static void Open(string scene)
	{
		CargaInterescena.instance.cargaEscena(scene);
		EngineHost.Wait(2f);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
	}

	// The card standing where the named object (a hand slot) is.
	public static CardUI At(string place)
	{
		Vector3 at = GameObject.Find(place).transform.position;
		return UnityEngine.Object.FindObjectsOfType<CardUI>().FirstOrDefault(c => c.transform.position == at);
	}

	public static void NoErrors()
	{
		Assert.DoesNotContain(EngineHost.Logs, l => l.StartsWith("ERROR"));
	}

	// The ads switches are statics of the session: a test that turns them off turns them back on.
	public static void AdsBackOn()
	{
		foreach (Type t in new[] { typeof(Banner), typeof(Intersitial) }) {
			t.GetField("active", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		}
		ChartboostPRINOTRA.disabled = false;
	}
}
