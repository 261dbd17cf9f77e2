/*
 * Holds game-wide settings as static fields and fills several of them, along with rarity sell
 * prices and tournament rewards, from a server JSON node. Init runs five steps in a fixed order,
 * each reading its own keys. The coin, pack, collection and rating fields are not assigned by
 * Init.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public static class Config
{
    public const int NUM_PLAYERS_IN_LINE_UP = 16;

    //COINS
    public static int coinsWin;
    public static int coinsDraw;
    public static int coinsFlip;
    public static int probabilidadDobleCoins = 1;
    public static int matchMakingDivision;
    public static int packPrice;
    public static int premiumPackPrice;

    //COLLECTION
	public static string ultimaActualizacion;

    // NUevo para elegir collecciones compeltas: este campo dice si se active la coleccion completas o no
    public static int config_complete_collection;
    public static int mostrarRate;
    public static int diasRate;


    //BUNDLES

    public static Dictionary<int,BundleData> bundles;
    public static string urlBundles;

    //LOCAL PUSHES
    public static bool localPushes_general;
    public static bool localPushes_1;
    public static bool localPushes_2;
    public static bool localPushes_3;
    public static bool localPushes_4;
    public static bool localPushes_5;
    public static bool localPushes_6;
    public static bool localPushes_7;
    public static bool localPushes_8;
    public static bool localPushes_9;
    public static bool localPushes_10;
    public static bool localPushes_11;
    public static bool localPushes_12;
    public static bool localPushes_13;
    public static bool localPushes_14;
    public static bool localPushes_15;

    public static bool areDailyRewardsOpen;

    //TORNEO
    public static int tournamentMinLeague;
    public static int tournamentRegisterPrice;

    public static int percTipsApear;

    /// <summary>
    /// Order is prices, tutorial, tournament, bundles, then pushes; int.Parse throws on a value
    /// that is not an integer, and an exception in one step leaves the later steps unapplied.
    /// </summary>
    public static void Init(JSONNode data)
    {
        ConfigureRarityPrices(data);
        ConfigTutorial(data);
        ConfigTournament(data);
        ConfigBundles(data);
        ConfigLocalPushes(data);
    }

    private static void ConfigureRarityPrices(JSONNode data)
    {
        // Maps config_sell_cardN to the Nth rarity type for N from 1 to 6; CardUI.CartaPulsada
        // reads these prices back through GetPrice.
        RarityDontDestroy rdd = RarityDontDestroy.instance;
        rdd.SetPrice(RarityDontDestroy.Types.Pro,               data["config_sell_card1"].AsInt);
        rdd.SetPrice(RarityDontDestroy.Types.Star,              data["config_sell_card2"].AsInt);
        rdd.SetPrice(RarityDontDestroy.Types.Superstar,         data["config_sell_card3"].AsInt);
        rdd.SetPrice(RarityDontDestroy.Types.Legend,            data["config_sell_card4"].AsInt);
        rdd.SetPrice(RarityDontDestroy.Types.Mitica,            data["config_sell_card5"].AsInt);
        rdd.SetPrice(RarityDontDestroy.Types.SuperMitica,       data["config_sell_card6"].AsInt);
    }

    private static void ConfigTutorial(JSONNode data)
    {
        // When the lookup yields null, tutorial state is left as it is.
        if(data["config_tutorial_active"] == null) return;

        // A value of 1 keeps the tutorial active; any other integer, e.g. 0, marks it finished for
        // the user.
        if (int.Parse(data["config_tutorial_active"].Value) == 1)
        {
            return;
        }

        User.SetHasTutorialFinish();
    }

    private static void ConfigTournament(JSONNode data)
    {
        tournamentRegisterPrice = int.Parse(data["config_tournament_price"].Value);
        tournamentMinLeague = int.Parse(data["config_tournament_minLeague"].Value);

        // Three rewards are added in order, each pairing a type key with an amount key of the same
        // index.
        Tournament.AddReward((RewardTypes) data["config_tournament_type_rewards_1"].AsInt, data["config_tournament_rewards_1"].AsInt);
        Tournament.AddReward((RewardTypes) data["config_tournament_type_rewards_2"].AsInt, data["config_tournament_rewards_2"].AsInt);
        Tournament.AddReward((RewardTypes) data["config_tournament_type_rewards_3"].AsInt, data["config_tournament_rewards_3"].AsInt);
    }

    private static void ConfigBundles(JSONNode data)
    {
        // A new dictionary replaces the previous contents on every call; Dictionary.Add throws if
        // two bundles share an id.
        bundles = new Dictionary<int, BundleData>();

        for ( int i= 0; i < data["config_bundles"].Count; ++i)
        {
            JSONNode temp = data["config_bundles"][i];

            BundleData d = new BundleData();
            d.name = temp["name"].Value;
            d.version = int.Parse(temp["version"].Value);
            d.family = temp["familia"].Value;
            bundles.Add(int.Parse(temp["id"].Value), d);
        }

        urlBundles = data["config_cdn_url"];
        // The platform folder is appended by plain concatenation, so the CDN value needs its own
        // trailing separator: "base/" becomes "base/Android/".
        urlBundles += "Android/";

    }

    private static void ConfigLocalPushes(JSONNode data)
    {
        // Individual push keys are read only when the general value is positive. Flags are only
        // ever set to true here, so a zero leaves a flag false on first load, or at its previous
        // value if Init runs again.
        if (int.Parse(data["config_localPushes_general"].Value) >0)
        {
            localPushes_general = true;

            if (int.Parse(data["config_localPushes_1"].Value) > 0){
                localPushes_1 = true;
            }
            if (int.Parse(data["config_localPushes_2"].Value) > 0){
                localPushes_2 = true;
            }
            if (int.Parse(data["config_localPushes_3"].Value) > 0){
                localPushes_3 = true;
            }
            if (int.Parse(data["config_localPushes_4"].Value) > 0){
                localPushes_4 = true;
            }
            if (int.Parse(data["config_localPushes_5"].Value) > 0){
                localPushes_5 = true;
            }
            if (int.Parse(data["config_localPushes_6"].Value) > 0){
                localPushes_6 = true;
            }
            if (int.Parse(data["config_localPushes_7"].Value) > 0){
                localPushes_7 = true;
            }
            if (int.Parse(data["config_localPushes_8"].Value) > 0){
                localPushes_8 = true;
            }
            if (int.Parse(data["config_localPushes_9"].Value) > 0){
                localPushes_9 = true;
            }
            if (int.Parse(data["config_localPushes_10"].Value) > 0){
                localPushes_10 = true;
            }
            if (int.Parse(data["config_localPushes_11"].Value) > 0){
                localPushes_11 = true;
            }
            if (int.Parse(data["config_localPushes_12"].Value) > 0){
                localPushes_12 = true;
            }
            if (int.Parse(data["config_localPushes_13"].Value) > 0){
                localPushes_13 = true;
            }
            if (int.Parse(data["config_localPushes_14"].Value) > 0)
            {
                localPushes_14 = true;
            }
            if (int.Parse(data["config_localPushes_15"].Value) > 0)
            {
                localPushes_15 = true;
            }
        }
    }
}

/// <summary>
/// One bundle entry, stored in Config.bundles under its id; family comes from the "familia" key.
/// </summary>
public class BundleData
{
    public string   name;
    public int      version;
    public string   family;
}
