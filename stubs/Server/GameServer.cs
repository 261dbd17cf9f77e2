// Stand-in for the game's server: answers the client's requests from its own data files.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using SimpleJSON;
using UnityEngine;

public static class GameServer
{
	public static string dataFolder = Path.Combine(AppContext.BaseDirectory, "ServerData");
	// The server's state: read from the data files at the first login (or by Load), then kept in memory.
	public static JsonNode user, cards, config, tournament;

	public static void Load()
	{
		user = Read("user");
		cards = Read("cards");
		config = Read("config");
		tournament = Read("tournament");
	}

	static JsonNode Read(string name) { return JsonNode.Parse(File.ReadAllText(Path.Combine(dataFolder, name + ".json"))); }

	public static JSONNode Login()
	{
		if (user == null) Load();
		Debug.Log("[Server] login: user " + user["id"]);
		return JSON.Parse("{\"user\":" + user.ToJsonString() + ",\"cards\":" + cards.ToJsonString() + ",\"config\":" + config.ToJsonString() + ",\"tournament\":" + tournament.ToJsonString() + "}");
	}

	// Sells one copy of a card the user holds, at its rarity's price from the config.
	public static JSONNode SellCard(int cardId)
	{
		string id = cardId.ToString();
		int rarity = (int)cards.AsArray().First(c => (int)c["id"] == cardId)["rarity"];
		int price = (int)config["config_sell_card" + rarity];
		user["cards"][id] = (int)user["cards"][id] - 1;
		user["coins"] = (int)user["coins"] + price;
		Debug.Log("[Server] sell card " + cardId + " for " + price + ": coins " + user["coins"] + ", held " + user["cards"][id]);
		return JSON.Parse("{\"coins\":" + user["coins"] + "}");
	}

	// Signs the user up for the tournament: a free entry is used up, else the price is charged in coins unless paid by money.
	public static JSONNode SignUpTournament(bool paid)
	{
		int price = (int)user["free_tournament"] == 1 || paid ? 0 : (int)config["config_tournament_price"];
		user["free_tournament"] = 0;
		user["coins"] = (int)user["coins"] - price;
		tournament["status"] = 1; tournament["round"] = 1; tournament["round_status"] = 0;
		Debug.Log("[Server] tournament sign-up for " + price + " coins: coins " + user["coins"]);
		return JSON.Parse("{\"coins\":" + user["coins"] + ",\"free_tournament\":0}");
	}
}
