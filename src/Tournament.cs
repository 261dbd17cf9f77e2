/*
 * Keeps the player's tournament progress in static fields: registration status, current round and
 * its result, rival image ids and rewards. Init loads these from server JSON, and SignIn resets
 * them to quarter-finals. Wins move the round forward up to the final, and CollectReward
 * unregisters the player.
 */
using SimpleJSON;
using UnityEngine;
using System.Collections.Generic;

public class Tournament {
	#region static var
	public static TournamentStatus status = TournamentStatus.unregistered;
	public static TournamentRound round = TournamentRound.quarterFinals;
	public static TournamentRoundStatus roundStatus = TournamentRoundStatus.notPlayed;
	/// <summary>
	/// Rewards build up through AddReward and are never cleared here; GetRewardList hands out the
	/// live list.
	/// </summary>
	private static List<Reward> rewardList = new List<Reward>();
	public static List<string> rivalImages;
	public static Dictionary<int, CardData> lineup;
	#endregion
	#region public methods
	public static void Init(JSONNode data)
	{
		round = (TournamentRound)int.Parse (data ["round"].Value);
		roundStatus = (TournamentRoundStatus)int.Parse (data ["round_status"].Value);
		status = (TournamentStatus)int.Parse (data ["status"].Value);

		string rivalImagesString = data["id_fb_rivals"].Value;
		// Empty entries are dropped, so an empty string gives no ids and "a,,b" gives two.
		string[] separatedImagesStrings = rivalImagesString.Split(new string[]{","}, System.StringSplitOptions.RemoveEmptyEntries);
		rivalImages = new List<string>();
		foreach(string img in separatedImagesStrings)
		{                       
			rivalImages.Add(img);
	    }
	}
	
	public static void AddReward(RewardTypes type, int quantity)
	{
		rewardList.Add (new Reward(type, quantity));
	}
	
	public static Reward GetReward(int position)
	{
		return rewardList [position];
	}

	public static List<Reward> GetRewardList()
	{
		return rewardList;
	}
	
	public static void SignIn()
	{
		roundStatus = TournamentRoundStatus.notPlayed;
		round = TournamentRound.quarterFinals;
		status = TournamentStatus.registered;
	}
	
	public static void WinMatch()
	{
		// A win below the final moves to the next round and resets it to not played. A win in the
		// final stays marked as won.
		roundStatus = TournamentRoundStatus.won;
		
		if(round < TournamentRound.final)
		{
			round = round + 1;
			roundStatus = TournamentRoundStatus.notPlayed;
		}
	}
	
	public static void DrawMatch()
	{
		roundStatus = TournamentRoundStatus.notPlayed;
	}
	
	public static void LoseMatch()
	{
		roundStatus = TournamentRoundStatus.lost;
	}
	
	public static void CollectReward()
	{
		status = TournamentStatus.unregistered;
		GPGServices.AddTournamentPlayed();
	}
	#endregion
}
