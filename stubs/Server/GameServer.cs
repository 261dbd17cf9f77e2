// Stand-in for the game's server: answers the client's requests from its own data files.
using System;
using System.IO;

public static class GameServer
{
	public static string dataFolder = Path.Combine(AppContext.BaseDirectory, "ServerData");
}
