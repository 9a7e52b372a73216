using Prime31;
using UnityEngine;

/// <summary>
/// Ids and tuning values shared by the whole game. The static fields are defaults that the remote
/// config read by InitializationScript may replace for the run; the two properties are kept in
/// PlayerPrefs.
/// </summary>
public static class GameConstants
{
    #region Ids

    public const string MOPUB_BANNER_PHONE_ID = "banner_phone_unit";
    public const string MOPUB_BANNER_TABLET_ID = "banner_tablet_unit";
    public const string MOPUB_INTERSTIT_PHONE_ID = "interstitial_phone_unit";
    public const string MOPUB_INTERSTIT_TABLET_ID = "interstitial_tablet_unit";

    public const string IAP_COIN_PACK_1 = "coin_pack_1";
    public const string IAP_COIN_PACK_2 = "coin_pack_2";
    public const string IAP_COIN_PACK_3 = "coin_pack_3";

    public const string LEADERBOARD_ONE_WAY_BEST_SCORE_ID = "leaderboard_one_way";
    public const string LEADERBOARD_TWO_WAY_BEST_SCORE_ID = "leaderboard_two_way";

    public const string FLURRY_ID = "flurry_api_key";

    /// <summary>
    /// Remote config and cross-promotion feed: {"result": {"interstitial_timer", "extras"}}.
    /// </summary>
    public const string interstitFreqLink = "https://config.example/game/config.json";

    #endregion

    #region Ads

    /// <summary>Seconds of game time between two interstitials.</summary>
    public static int InterstitalTimer = 60;
    public static bool isInterstitalLoaded = false;

    /// <summary>Campaign names of the four cross-promotion slots, set from the feed.</summary>
    public static string ALSO_PLAY_PROMO_1 = string.Empty;
    public static string ALSO_PLAY_PROMO_2 = string.Empty;
    public static string ALSO_PLAY_PROMO_3 = string.Empty;
    public static string ALSO_PLAY_PROMO_4 = string.Empty;

    #endregion

    #region Store

    /// <summary>Coins in each pack; pack 1 is the rewarded video's.</summary>
    public static int CoinPack_1 = 500;
    public static int CoinPack_2 = 1500;
    public static int CoinPack_3 = 5000;
    public static int CoinPack_4 = 12000;

    /// <summary>Shown prices, replaced by the store's answer.</summary>
    public static string CoinPack_1_Price = "$0.99";
    public static string CoinPack_2_Price = "$2.99";
    public static string CoinPack_3_Price = "$4.99";
    public static string DynamicCurrencyCode = "USD";

    #endregion

    #region Feedback

    public static string FeedbackButtonText = "Send Feedback";
    public static string FeedbackDefaultText = "Tell us what you think of the game";

    #endregion

    #region Score multipliers

    public static int OneWayMultiplyer = 1;
    public static int TwoWayMultiplyer = 2;
    public static float OneWayMultiplyerF = 1f;
    public static float TwoWayMultiplyerF = 1.5f;

    /// <summary>Score multiplier of car i: 1 for car 0, 0.05 more for each index.</summary>
    public static float CarMultiplyer_0 = 1f;
    public static float CarMultiplyer_1 = 1.05f;
    public static float CarMultiplyer_2 = 1.1f;
    public static float CarMultiplyer_3 = 1.15f;
    public static float CarMultiplyer_4 = 1.2f;
    public static float CarMultiplyer_5 = 1.25f;
    public static float CarMultiplyer_6 = 1.3f;
    public static float CarMultiplyer_7 = 1.35f;
    public static float CarMultiplyer_8 = 1.4f;
    public static float CarMultiplyer_9 = 1.45f;
    public static float CarMultiplyer_10 = 1.5f;
    public static float CarMultiplyer_11 = 1.55f;
    public static float CarMultiplyer_12 = 1.6f;
    public static float CarMultiplyer_13 = 1.65f;
    public static float CarMultiplyer_14 = 1.7f;
    public static float CarMultiplyer_15 = 1.75f;
    public static float CarMultiplyer_16 = 1.8f;
    public static float CarMultiplyer_17 = 1.85f;
    public static float CarMultiplyer_18 = 1.9f;
    public static float CarMultiplyer_19 = 1.95f;
    public static float CarMultiplyer_20 = 2f;
    public static float CarMultiplyer_21 = 2.05f;
    public static float CarMultiplyer_22 = 2.1f;
    public static float CarMultiplyer_23 = 2.15f;
    public static float CarMultiplyer_24 = 2.2f;
    public static float CarMultiplyer_25 = 2.25f;
    public static float CarMultiplyer_26 = 2.3f;
    public static float CarMultiplyer_27 = 2.35f;
    public static float CarMultiplyer_28 = 2.4f;

    /// <summary>Coin bonus of car i in percent, shown in the garage; 0 hides the banner.</summary>
    public static int CarMultiplyerPercentage_0 = 0;
    public static int CarMultiplyerPercentage_1 = 5;
    public static int CarMultiplyerPercentage_2 = 10;
    public static int CarMultiplyerPercentage_3 = 15;
    public static int CarMultiplyerPercentage_4 = 20;
    public static int CarMultiplyerPercentage_5 = 25;
    public static int CarMultiplyerPercentage_6 = 30;
    public static int CarMultiplyerPercentage_7 = 35;
    public static int CarMultiplyerPercentage_8 = 40;
    public static int CarMultiplyerPercentage_9 = 45;
    public static int CarMultiplyerPercentage_10 = 50;
    public static int CarMultiplyerPercentage_11 = 55;
    public static int CarMultiplyerPercentage_12 = 60;
    public static int CarMultiplyerPercentage_13 = 65;
    public static int CarMultiplyerPercentage_14 = 70;
    public static int CarMultiplyerPercentage_15 = 75;
    public static int CarMultiplyerPercentage_16 = 80;
    public static int CarMultiplyerPercentage_17 = 85;
    public static int CarMultiplyerPercentage_18 = 90;
    public static int CarMultiplyerPercentage_19 = 95;
    public static int CarMultiplyerPercentage_20 = 100;
    public static int CarMultiplyerPercentage_21 = 105;
    public static int CarMultiplyerPercentage_22 = 110;
    public static int CarMultiplyerPercentage_23 = 115;
    public static int CarMultiplyerPercentage_24 = 120;
    public static int CarMultiplyerPercentage_25 = 125;
    public static int CarMultiplyerPercentage_26 = 130;
    public static int CarMultiplyerPercentage_27 = 135;
    public static int CarMultiplyerPercentage_28 = 140;

    #endregion

    #region Car costs

    /// <summary>Price of car i; car 0 is free and has no entry.</summary>
    public static int CarCost_1 = 1500;
    public static int CarCost_2 = 3000;
    public static int CarCost_3 = 4500;
    public static int CarCost_4 = 6000;
    public static int CarCost_5 = 7500;
    public static int CarCost_6 = 9000;
    public static int CarCost_7 = 10500;
    public static int CarCost_8 = 12000;
    public static int CarCost_9 = 13500;
    public static int CarCost_10 = 15000;
    public static int CarCost_11 = 16500;
    public static int CarCost_12 = 18000;
    public static int CarCost_13 = 19500;
    public static int CarCost_14 = 21000;
    public static int CarCost_15 = 22500;
    public static int CarCost_16 = 24000;
    public static int CarCost_17 = 25500;
    public static int CarCost_18 = 27000;
    public static int CarCost_19 = 28500;
    public static int CarCost_20 = 30000;
    public static int CarCost_21 = 31500;
    public static int CarCost_22 = 33000;
    public static int CarCost_23 = 34500;
    public static int CarCost_24 = 36000;
    public static int CarCost_25 = 37500;
    public static int CarCost_26 = 39000;
    public static int CarCost_27 = 40500;
    public static int CarCost_28 = 42000;

    #endregion

    #region Saved settings

    /// <summary>
    /// The graphics quality the settings follow: "LOW", "MID" or "HIGH".
    /// </summary>
    public static string GraphicQuality
    {
        get { return PlayerPrefs.GetString("GraphicQuality", "HIGH"); }
        set { PlayerPrefs.SetString("GraphicQuality", value); }
    }

    /// <summary>
    /// 1 once the first-run quality has been set.
    /// </summary>
    public static int SettinQualityOnce
    {
        get { return PlayerPrefs.GetInt("SettinQualityOnce", 0); }
        set { PlayerPrefs.SetInt("SettinQualityOnce", value); }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Price of car i, 0 for car 0. An index outside 0..28 throws.
    /// </summary>
    public static int GetCarValues(int i)
    {
        int[] carCosts = { 0, CarCost_1, CarCost_2, CarCost_3, CarCost_4, CarCost_5, CarCost_6, CarCost_7,
            CarCost_8, CarCost_9, CarCost_10, CarCost_11, CarCost_12, CarCost_13, CarCost_14, CarCost_15,
            CarCost_16, CarCost_17, CarCost_18, CarCost_19, CarCost_20, CarCost_21, CarCost_22, CarCost_23,
            CarCost_24, CarCost_25, CarCost_26, CarCost_27, CarCost_28 };

        return carCosts[i];
    }

    /// <summary>
    /// Score multiplier of car i (CarMultiplyer_i). An index outside 0..28 throws.
    /// </summary>
    public static float GetCarMultiplyer(int i)
    {
        float[] carMultiplyers = { CarMultiplyer_0, CarMultiplyer_1, CarMultiplyer_2, CarMultiplyer_3,
            CarMultiplyer_4, CarMultiplyer_5, CarMultiplyer_6, CarMultiplyer_7, CarMultiplyer_8,
            CarMultiplyer_9, CarMultiplyer_10, CarMultiplyer_11, CarMultiplyer_12, CarMultiplyer_13,
            CarMultiplyer_14, CarMultiplyer_15, CarMultiplyer_16, CarMultiplyer_17, CarMultiplyer_18,
            CarMultiplyer_19, CarMultiplyer_20, CarMultiplyer_21, CarMultiplyer_22, CarMultiplyer_23,
            CarMultiplyer_24, CarMultiplyer_25, CarMultiplyer_26, CarMultiplyer_27, CarMultiplyer_28 };

        return carMultiplyers[i];
    }

    /// <summary>
    /// Tells the player, with the platform's alert, that the action needs the internet.
    /// </summary>
    public static void NoNetworkAvailable()
    {
        EtceteraAndroid.showAlert("No Internet", "Please check your internet connection and try again.", "OK");
    }

    #endregion
}
