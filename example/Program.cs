// The example host: it does the part of Unity's player, scene and prefab files. It registers the
// scene builders, loads "Loading", runs frames and turns each typed line into what a finger does.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) {
			GameServer.dataFolder = args[0];
		}
		ExampleHost.Start();
		ExampleHost.Flush();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) {
				continue;
			}
			Console.WriteLine("> " + line);
			try {
				ExampleHost.Execute(line);
			} catch (ArgumentException e) {
				Console.WriteLine(e.Message);
			}
			ExampleHost.Flush();
		}
	}
}
