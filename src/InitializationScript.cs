/*
 * Keeps one persistent startup object alive across scene loads and uses its Start to bring up the
 * game's services and shared settings. Start logs whether the player is new or has updated, writes
 * default preferences, copies the stored input mode into SettingsDataContainer, starts in-app
 * purchases, analytics and game services, asks the store for coin-pack prices, and launches a
 * coroutine that downloads a JSON configuration. The price callback and the coroutine both finish
 * later and write their results into static GameConstants fields. Code that reads those fields
 * sees the values already held there until each result arrives and parses. Two public methods
 * record game starts and settings visits.
 */
using UnityEngine;
using System.Collections;
using Assets.Source.DataControl.SettingsData;
using Prime31;
using System.Collections.Generic;

using System;
using System.Globalization;
using UnityEngine.UI;

/// <summary>
/// Only the instance that wins the check in Awake lives past a scene change; the statics below are
/// shared by every instance and outlive any single one of them.
/// </summary>
public class InitializationScript : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to run Awake; any later instance that finds it already set
	/// destroys its own GameObject, so once set it refers to the object that was kept.
	/// </summary>
	public static InitializationScript insScript;
	/// <summary>
	/// Currency code of the first product in the latest non-empty store reply; null until the price
	/// callback in QueryProducts has run with at least one product.
	/// </summary>
	public static string dynamicCurrency;
	/// <summary>
	/// Filled by the QueryProducts callback with one entry per returned product; being static,
	/// entries from an earlier reply stay in the list if the callback runs again.
	/// </summary>
	public static List<string> dynamicPriceList = new List<string>();

	/// <summary>
	/// Awake runs before Start, so the keep-or-destroy decision is made before Start does its
	/// one-time setup.
	/// </summary>
	void Awake () {
		// DontDestroyOnLoad is applied only to the first instance, which then carries this
		// component and its coroutine into every later scene.
		if (insScript == null) {
			DontDestroyOnLoad (this.gameObject);
			insScript = this;
		} else if (insScript != this) {
			Destroy (gameObject);
		}
	}


	// Use this for initialization
	void Start () {


		// AppVersion holds the version string last seen, giving three cases: no key means a first
		// launch, a different value means an update, and "1.3" itself logs nothing. Both logging
		// branches then store "1.3", so each event fires once per install or upgrade for as long
		// as PlayerPrefs keeps the key.
		if(!PlayerPrefs.HasKey("AppVersion"))
		{
			// GAHelper receives "New Users" before the key is written, and writing the key is what
			// makes the next launch skip this branch.
			GAHelper.LogEvent("New Users", "Tap");
			PlayerPrefs.SetString("AppVersion","1.3");
		}
		else if(PlayerPrefs.GetString("AppVersion") != "1.3")
		{
			// Example: a stored "1.2" is not "1.3", so this logs "Updated Users" and overwrites
			// the key; the next launch matches and skips both branches.
			GAHelper.LogEvent("Updated Users", "Tap");
			PlayerPrefs.SetString("AppVersion","1.3");
		}

		// Capacity only reserves room for four prices; the callback in QueryProducts inserts one
		// entry per returned product, and the list grows past four if more arrive. Setting
		// Capacity below the list's current Count throws, so this line must run while the list
		// holds no more than four entries.
		dynamicPriceList.Capacity = 4;
		/////////////for device input initialization
		if (!PlayerPrefs.HasKey("inputType")) {
			// Default input mode for a first launch; written only when the key is missing, so a
			// choice already stored is never replaced here.
			PlayerPrefs.SetString("inputType", "TILT");
		}
		/////////////for music volume initialization
		if (!PlayerPrefs.HasKey ("soundEffectsVolume")) {
			// Full volume is written only when no volume has been saved, leaving an existing
			// setting as it is.
			PlayerPrefs.SetFloat ("soundEffectsVolume", 1f);		
		}


		// The stored text is compared exactly and case-sensitively against "BUTTONS" and "TILT";
		// any other value leaves SettingsDataContainer.instance.inputType as it already was.
		// SettingsDataContainer.instance has to exist by this point, since it is dereferenced
		// without a check.
		if (PlayerPrefs.GetString ("inputType") == "BUTTONS") {

			SettingsDataContainer.instance.inputType = (SettingsDataContainer.INPUT_TYPE.BUTTONS);


		} else if (PlayerPrefs.GetString ("inputType") == "TILT") {

			SettingsDataContainer.instance.inputType = (SettingsDataContainer.INPUT_TYPE.TILT);
		}

		// Keeps the display from sleeping while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		string key = "your public key from the Android developer portal here";
		key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		// Only the value assigned on the line above reaches init. IAP is initialised here, before
		// QueryProducts below calls requestProductData on the same class.
		Prime31.IAP.init( key );
		FlurryAnalytics.startSession (GameConstants.FLURRY_ID, false);
		GAHelper.StartSession ();
		// Prices are written inside the callback handed to requestProductData, not by
		// QueryProducts itself, so the GameConstants price strings keep their earlier values until
		// that callback runs.
		QueryProducts ();
		GameServicesHelper.SignIn(false, true, null);
		// Play Game Services toasts are shown at the bottom centre of the screen.
		Prime31.PlayGameServices.setToastSettings( Prime31.GPGToastPlacement.BottomCenter );


		// StartCoroutine runs FetchDynamicData up to its first yield and then returns, so the
		// quality block below and the rest of this frame run before any downloaded value is
		// applied. The coroutine belongs to this component, so it stops if the kept object is
		// destroyed or deactivated.
		StartCoroutine(FetchDynamicData());


		// The block runs only while GameConstants.SettinQualityOnce is not 1 and sets it to 1 on
		// entry, so the HIGH default is applied once and not again while that value holds. It
		// records the level twice: as the enum on SettingsDataContainer and as the matching text
		// "HIGH" in GameConstants.GraphicQuality.
		if (GameConstants.SettinQualityOnce != 1) {
			print ("1st time");
			GameConstants.SettinQualityOnce = 1;
			SettingsDataContainer.instance.QualityLevel = (SettingsDataContainer.QUALITY_LEVEL.HIGH);
			GameConstants.GraphicQuality = "HIGH";
		}

	}




	// quueries inAppPurchase
	private void QueryProducts()
	{
		// The three coin-pack IDs fill both identifier arguments of requestProductData; the
		// callback matches returned products back to these same three constants.
		var productIdentifiers = new string[] {GameConstants.IAP_COIN_PACK_1, GameConstants.IAP_COIN_PACK_2, GameConstants.IAP_COIN_PACK_3};
		Prime31.IAP.requestProductData(productIdentifiers, productIdentifiers, (productList) => {
			
			Debug.Log("Product list received" + productList);
			// The reply is logged before it is checked, so the log shows it even when the null or
			// empty case below applies nothing.
			Prime31.Utils.logObject(productList);
			// A null or empty list means no prices were received, and the existing price strings
			// stay in place. The currency code is read from the first product only, so all packs
			// are assumed to share one currency.
			if (productList != null && productList.Count > 0) {
				// The code is stored both in this class's static field and in
				// GameConstants.DynamicCurrencyCode, so readers of either see the same value.
				dynamicCurrency = productList [0].currencyCode;
				GameConstants.DynamicCurrencyCode = dynamicCurrency;

				// Worked case: a reply ordered pack 3, pack 1, pack 2 on an empty list gives
				// dynamicPriceList = [p3, p1, p2], and the ID checks below send p3 to
				// CoinPack_3_Price, p1 to CoinPack_1_Price and p2 to CoinPack_2_Price.
				for (int x = 0; x < productList.Count; x++) {
					
					// This inserts at x rather than assigning: on an empty list the entry lands at
					// index x, but entries already in the list shift right instead of being
					// replaced, so a second reply of three products leaves six entries with the
					// new ones at 0 to 2. Reading dynamicPriceList[x] straight after the insert
					// gives this product's price.
					dynamicPriceList.Insert (x, productList [x].price);

					// Prices are matched by productId, so which pack a price belongs to does not
					// depend on the order of productList. A product whose ID matches none of the
					// three constants keeps its entry in dynamicPriceList but updates no
					// GameConstants field, and a pack missing from the reply keeps its old price
					// string.
					if (productList [x].productId == GameConstants.IAP_COIN_PACK_1) {
						GameConstants.CoinPack_1_Price = dynamicPriceList [x];
					}
					if (productList [x].productId == GameConstants.IAP_COIN_PACK_2) {
						GameConstants.CoinPack_2_Price = dynamicPriceList [x];
					}
					if (productList [x].productId == GameConstants.IAP_COIN_PACK_3) {
						GameConstants.CoinPack_3_Price = dynamicPriceList [x];
					}

					Debug.Log("DynamicCurrencyCode " + GameConstants.DynamicCurrencyCode + "" + dynamicPriceList [x]);

				}

			}

		});


	}


	/// <summary>
	/// Downloads JSON from GameConstants.interstitFreqLink and copies recognised values into
	/// GameConstants. The expected shape is a top-level object whose "result" object holds
	/// "interstitial_timer" and optionally an "extras" object with coin-pack, multiplier,
	/// percentage, cost and feedback-text keys. Each numeric value is written only if it parses,
	/// and a request error logs without changing anything.
	/// </summary>
	IEnumerator FetchDynamicData()
	{
		// A WWW built from just a URL issues a GET; yielding it suspends the coroutine until the
		// response or an error has arrived.
		WWW req = new WWW(GameConstants.interstitFreqLink);
		// wait for the request to complete
		yield return req;
		
		// A null error means the transfer finished without a reported error, and only then is
		// req.text decoded.
		if (req.error == null) {
			
			// The decoded value is cast with as, so anything other than a Hashtable, null
			// included, becomes null here, and the two lines below then give null instead of
			// throwing.
			Hashtable reqData = MiniJSON.jsonDecode (req.text) as Hashtable;
			// Each level is read with the Hashtable indexer and cast with as, so a missing key or
			// a value of another type leaves result or extras null rather than failing.
			Hashtable result = reqData != null ? reqData ["result"] as Hashtable : null;
			Hashtable extras = result != null ? result ["extras"] as Hashtable : null;

			// Only result is required; when result is present but has no extras object, just the
			// interstitial timer is updated.
			if (result != null) {

				// Every local below starts from the current GameConstants value, but TryParse
				// always overwrites its out argument and sets it to 0 when parsing fails. It is
				// therefore the success check after each parse, not this starting value, that
				// keeps the old setting, and any new entry must keep that check before writing
				// back.
				int interFreq = GameConstants.InterstitalTimer;
				int coinPack_1 = GameConstants.CoinPack_1;
				int coinPack_2 = GameConstants.CoinPack_2;
				int coinPack_3 = GameConstants.CoinPack_3;
				int coinPack_4 = GameConstants.CoinPack_4;
				int oneWayMultiplyer = GameConstants.OneWayMultiplyer;
				int twoWayMultiplyer = GameConstants.TwoWayMultiplyer;
				float oneWayMultiplyerf =GameConstants.OneWayMultiplyerF;
				float twoWayMultiplyerf = GameConstants.TwoWayMultiplyerF;
				float carMultiplyer_0 =  GameConstants.CarMultiplyer_0;
				float carMultiplyer_1 =  GameConstants.CarMultiplyer_1;
				float carMultiplyer_2 =  GameConstants.CarMultiplyer_2;
				float carMultiplyer_3 =  GameConstants.CarMultiplyer_3;
				float carMultiplyer_4 =  GameConstants.CarMultiplyer_4;
				float carMultiplyer_5 =  GameConstants.CarMultiplyer_5;
				float carMultiplyer_6 =  GameConstants.CarMultiplyer_6;
				float carMultiplyer_7 =  GameConstants.CarMultiplyer_7;
				float carMultiplyer_8 =  GameConstants.CarMultiplyer_8;
				float carMultiplyer_9 =  GameConstants.CarMultiplyer_9;
				float carMultiplyer_10 =  GameConstants.CarMultiplyer_10;
				float carMultiplyer_11 =  GameConstants.CarMultiplyer_11;
				float carMultiplyer_12 =  GameConstants.CarMultiplyer_12;
				float carMultiplyer_13 =  GameConstants.CarMultiplyer_13;
				float carMultiplyer_14 =  GameConstants.CarMultiplyer_14;
				float carMultiplyer_15 =  GameConstants.CarMultiplyer_15;
				float carMultiplyer_16 =  GameConstants.CarMultiplyer_16;
				float carMultiplyer_17 =  GameConstants.CarMultiplyer_17;
				float carMultiplyer_18 =  GameConstants.CarMultiplyer_18;
				float carMultiplyer_19 =  GameConstants.CarMultiplyer_19;
				float carMultiplyer_20 =  GameConstants.CarMultiplyer_20;
				float carMultiplyer_21 =  GameConstants.CarMultiplyer_21;
				float carMultiplyer_22 =  GameConstants.CarMultiplyer_22;
				float carMultiplyer_23 =  GameConstants.CarMultiplyer_23;
				float carMultiplyer_24 =  GameConstants.CarMultiplyer_24;
				float carMultiplyer_25 =  GameConstants.CarMultiplyer_25;
				float carMultiplyer_26 =  GameConstants.CarMultiplyer_26;
				float carMultiplyer_27 =  GameConstants.CarMultiplyer_27;
				float carMultiplyer_28 =  GameConstants.CarMultiplyer_28;



				// Integer percentages for car indices 0 to 28, read as whole numbers only: "15"
				// parses, while "15.5" or "15%" fails and leaves the stored value.
				int carMultiplyerPercentage_0 =  GameConstants.CarMultiplyerPercentage_0;
				int carMultiplyerPercentage_1 =  GameConstants.CarMultiplyerPercentage_1;
				int carMultiplyerPercentage_2 =  GameConstants.CarMultiplyerPercentage_2;
				int carMultiplyerPercentage_3 =  GameConstants.CarMultiplyerPercentage_3;
				int carMultiplyerPercentage_4 =  GameConstants.CarMultiplyerPercentage_4;
				int carMultiplyerPercentage_5 =  GameConstants.CarMultiplyerPercentage_5;
				int carMultiplyerPercentage_6 =  GameConstants.CarMultiplyerPercentage_6;
				int carMultiplyerPercentage_7 =  GameConstants.CarMultiplyerPercentage_7;
				int carMultiplyerPercentage_8 =  GameConstants.CarMultiplyerPercentage_8;
				int carMultiplyerPercentage_9 =  GameConstants.CarMultiplyerPercentage_9;
				int carMultiplyerPercentage_10 =  GameConstants.CarMultiplyerPercentage_10;
				int carMultiplyerPercentage_11 =  GameConstants.CarMultiplyerPercentage_11;
				int carMultiplyerPercentage_12 =  GameConstants.CarMultiplyerPercentage_12;
				int carMultiplyerPercentage_13 =  GameConstants.CarMultiplyerPercentage_13;
				int carMultiplyerPercentage_14 =  GameConstants.CarMultiplyerPercentage_14;
				int carMultiplyerPercentage_15 =  GameConstants.CarMultiplyerPercentage_15;
				int carMultiplyerPercentage_16 =  GameConstants.CarMultiplyerPercentage_16;
				int carMultiplyerPercentage_17 =  GameConstants.CarMultiplyerPercentage_17;
				int carMultiplyerPercentage_18 =  GameConstants.CarMultiplyerPercentage_18;
				int carMultiplyerPercentage_19 =  GameConstants.CarMultiplyerPercentage_19;
				int carMultiplyerPercentage_20 =  GameConstants.CarMultiplyerPercentage_20;
				int carMultiplyerPercentage_21 =  GameConstants.CarMultiplyerPercentage_21;
				int carMultiplyerPercentage_22 =  GameConstants.CarMultiplyerPercentage_22;
				int carMultiplyerPercentage_23 =  GameConstants.CarMultiplyerPercentage_23;
				int carMultiplyerPercentage_24 =  GameConstants.CarMultiplyerPercentage_24;
				int carMultiplyerPercentage_25 =  GameConstants.CarMultiplyerPercentage_25;
				int carMultiplyerPercentage_26 =  GameConstants.CarMultiplyerPercentage_26;
				int carMultiplyerPercentage_27 =  GameConstants.CarMultiplyerPercentage_27;
				int carMultiplyerPercentage_28 =  GameConstants.CarMultiplyerPercentage_28;



				// Costs are numbered 1 to 28 with no index 0, unlike the multiplier and percentage
				// sets, which run 0 to 28.
				int carCost_1 = GameConstants.CarCost_1;
				int carCost_2 = GameConstants.CarCost_2;
				int carCost_3 = GameConstants.CarCost_3;
				int carCost_4 = GameConstants.CarCost_4;
				int carCost_5 = GameConstants.CarCost_5;
				int carCost_6 = GameConstants.CarCost_6;
				int carCost_7 = GameConstants.CarCost_7;
				int carCost_8 = GameConstants.CarCost_8;
				int carCost_9 = GameConstants.CarCost_9;
				int carCost_10 = GameConstants.CarCost_10;
				int carCost_11 = GameConstants.CarCost_11;
				int carCost_12 = GameConstants.CarCost_12;
				int carCost_13 = GameConstants.CarCost_13;
				int carCost_14 = GameConstants.CarCost_14;
				int carCost_15 = GameConstants.CarCost_15;
				int carCost_16 = GameConstants.CarCost_16;
				int carCost_17 = GameConstants.CarCost_17;
				int carCost_18 = GameConstants.CarCost_18;
				int carCost_19 = GameConstants.CarCost_19;
				int carCost_20 = GameConstants.CarCost_20;
				int carCost_21 = GameConstants.CarCost_21;
				int carCost_22 = GameConstants.CarCost_22;
				int carCost_23 = GameConstants.CarCost_23;
				int carCost_24 = GameConstants.CarCost_24;
				int carCost_25 = GameConstants.CarCost_25;
				int carCost_26 = GameConstants.CarCost_26;
				int carCost_27 = GameConstants.CarCost_27;
				int carCost_28 = GameConstants.CarCost_28;




				// interstitial_timer must be present in result, because its value goes through
				// ToString before parsing, and a missing key reads as null, so the call throws,
				// ending the coroutine before any extras are read. Example: "  45 " trims to "45"
				// and sets InterstitalTimer to 45, while "45.5" or "" fails and the timer keeps
				// its value.
				bool interFreq_Val = int.TryParse(result["interstitial_timer"].ToString().Trim(), out interFreq);
				if(interFreq_Val)
				{
					GameConstants.InterstitalTimer = interFreq;
				}

				// Every integer key read inside this block is expected to be present in extras,
				// since each such value is converted with ToString before parsing; an absent float
				// key reads as empty and keeps its value.
				if (extras != null) {
					// Values reach GameConstants one at a time as they parse, so if a read further
					// down throws, every value above it has already been applied and none after it
					// has. CoinPack_1 is filled from the "rewarded_video" key; no "coin_pack_1"
					// key is read.
					bool coinPack_1_val = int.TryParse(extras["rewarded_video"].ToString().Trim(), out coinPack_1);
					if (coinPack_1_val) {
						GameConstants.CoinPack_1 = coinPack_1;
					}
					bool coinPack_2_val = int.TryParse(extras["coin_pack_2"].ToString().Trim(), out coinPack_2);
					if (coinPack_2_val) {
						GameConstants.CoinPack_2 = coinPack_2;
					}
					bool coinPack_3_val = int.TryParse(extras["coin_pack_3"].ToString().Trim(), out coinPack_3);
					if (coinPack_3_val) {
						GameConstants.CoinPack_3 = coinPack_3;
					}
					bool coinPack_4_val = int.TryParse(extras["coin_pack_4"].ToString().Trim(), out coinPack_4);
					if (coinPack_4_val) {
						GameConstants.CoinPack_4 = coinPack_4;
					}
					// The floats are read with the invariant culture, so "1.5" parses as 1.5 whatever
					// the device's decimal separator.
					bool oneWayMultiplyerf_val = float.TryParse(Convert.ToString(extras["one_way_multiplyer_f"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out oneWayMultiplyerf);
					// Example: "2" or "2.5" parses and sets OneWayMultiplyerF to 2 or 2.5;
					// anything that fails to parse leaves the previous multiplier in place.
					if (oneWayMultiplyerf_val) {
						GameConstants.OneWayMultiplyerF = oneWayMultiplyerf;
					}
					bool twoWayMultiplyerf_val = float.TryParse(Convert.ToString(extras["two_way_multiplyer_f"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out twoWayMultiplyerf);
					if (twoWayMultiplyerf_val) {
						GameConstants.TwoWayMultiplyerF = twoWayMultiplyerf;
					}

					// The integer and float forms of each multiplier come from separate keys; a
					// value like "1.5" fails int.TryParse here and leaves OneWayMultiplyer
					// unchanged, even when the matching _f key above accepted it.
					bool oneWayMultiplyer_val = int.TryParse(extras["one_way_multiplyer"].ToString().Trim(), out oneWayMultiplyer);
					if (oneWayMultiplyer_val) {
						GameConstants.OneWayMultiplyer = oneWayMultiplyer;
					}

					bool twoWayMultiplyer_val = int.TryParse(extras["two_way_multiplyer"].ToString().Trim(), out twoWayMultiplyer);
					if (twoWayMultiplyer_val) {
						GameConstants.TwoWayMultiplyer = twoWayMultiplyer;
					}

					// Car multipliers run over 29 keys, car_multiplyer_0 to car_multiplyer_28;
					// each index writes only its own GameConstants field, so one bad value leaves
					// every other car's multiplier as it was.
					bool car_0_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_0"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_0);
					if (car_0_Multiplyer_val) {
						GameConstants.CarMultiplyer_0 = carMultiplyer_0;
					}

					bool car_1_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_1"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_1);
					if (car_1_Multiplyer_val) {
						GameConstants.CarMultiplyer_1 = carMultiplyer_1;
					}
					bool car_2_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_2"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_2);
					if (car_2_Multiplyer_val) {
						GameConstants.CarMultiplyer_2 = carMultiplyer_2;
					}
					bool car_3_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_3"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_3);
					if (car_3_Multiplyer_val) {
						GameConstants.CarMultiplyer_3 = carMultiplyer_3;
					}
					bool car_4_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_4"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_4);
					if (car_4_Multiplyer_val) {
						GameConstants.CarMultiplyer_4 = carMultiplyer_4;
					}
					bool car_5_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_5"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_5);
					if (car_5_Multiplyer_val) {
						GameConstants.CarMultiplyer_5 = carMultiplyer_5;
					}
					bool car_6_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_6"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_6);
					if (car_6_Multiplyer_val) {
						GameConstants.CarMultiplyer_6 = carMultiplyer_6;
					}
					bool car_7_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_7"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_7);
					if (car_7_Multiplyer_val) {
						GameConstants.CarMultiplyer_7 = carMultiplyer_7;
					}
					bool car_8_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_8"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_8);
					if (car_8_Multiplyer_val) {
						GameConstants.CarMultiplyer_8 = carMultiplyer_8;
					}
					bool car_9_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_9"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_9);
					if (car_9_Multiplyer_val) {
						GameConstants.CarMultiplyer_9 = carMultiplyer_9;
					}
					bool car_10_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_10"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_10);
					if (car_10_Multiplyer_val) {
						GameConstants.CarMultiplyer_10 = carMultiplyer_10;
					}
					bool car_11_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_11"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_11);
					if (car_11_Multiplyer_val) {
						GameConstants.CarMultiplyer_11 = carMultiplyer_11;
					}
					bool car_12_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_12"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_12);
					if (car_12_Multiplyer_val) {
						GameConstants.CarMultiplyer_12 = carMultiplyer_12;
					}
					bool car_13_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_13"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_13);
					if (car_13_Multiplyer_val) {
						GameConstants.CarMultiplyer_13 = carMultiplyer_13;
					}
					bool car_14_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_14"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_14);
					if (car_14_Multiplyer_val) {
						GameConstants.CarMultiplyer_14 = carMultiplyer_14;
					}
					bool car_15_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_15"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_15);
					if (car_15_Multiplyer_val) {
						GameConstants.CarMultiplyer_15 = carMultiplyer_15;
					}
					bool car_16_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_16"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_16);
					if (car_16_Multiplyer_val) {
						GameConstants.CarMultiplyer_16 = carMultiplyer_16;
					}
					bool car_17_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_17"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_17);
					if (car_17_Multiplyer_val) {
						GameConstants.CarMultiplyer_17 = carMultiplyer_17;
					}
					bool car_18_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_18"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_18);
					if (car_18_Multiplyer_val) {
						GameConstants.CarMultiplyer_18 = carMultiplyer_18;
					}
					bool car_19_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_19"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_19);
					if (car_19_Multiplyer_val) {
						GameConstants.CarMultiplyer_19 = carMultiplyer_19;
					}
					bool car_20_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_20"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_20);
					if (car_20_Multiplyer_val) {
						GameConstants.CarMultiplyer_20 = carMultiplyer_20;
					}
					bool car_21_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_21"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_21);
					if (car_21_Multiplyer_val) {
						GameConstants.CarMultiplyer_21 = carMultiplyer_21;
					}
					bool car_22_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_22"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_22);
					if (car_22_Multiplyer_val) {
						GameConstants.CarMultiplyer_22 = carMultiplyer_22;
					}
					bool car_23_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_23"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_23);
					if (car_23_Multiplyer_val) {
						GameConstants.CarMultiplyer_23 = carMultiplyer_23;
					}
					bool car_24_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_24"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_24);
					if (car_24_Multiplyer_val) {
						GameConstants.CarMultiplyer_24 = carMultiplyer_24;
					}
					bool car_25_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_25"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_25);
					if (car_25_Multiplyer_val) {
						GameConstants.CarMultiplyer_25 = carMultiplyer_25;
					}
					bool car_26_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_26"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_26);
					if (car_26_Multiplyer_val) {
						GameConstants.CarMultiplyer_26 = carMultiplyer_26;
					}
					bool car_27_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_27"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_27);
					if (car_27_Multiplyer_val) {
						GameConstants.CarMultiplyer_27 = carMultiplyer_27;
					}
					bool car_28_Multiplyer_val = float.TryParse(Convert.ToString(extras["car_multiplyer_28"], CultureInfo.InvariantCulture).Trim(), CultureInfo.InvariantCulture, out carMultiplyer_28);
					if (car_28_Multiplyer_val) {
						GameConstants.CarMultiplyer_28 = carMultiplyer_28;
					}








					//////////////Percentage

					bool car_0_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_0"].ToString().Trim(), out carMultiplyerPercentage_0);
					if (car_0_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_0 = carMultiplyerPercentage_0;
					}

					bool car_1_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_1"].ToString().Trim(), out carMultiplyerPercentage_1);
					if (car_1_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_1 = carMultiplyerPercentage_1;
					}
					bool car_2_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_2"].ToString().Trim(), out carMultiplyerPercentage_2);
					if (car_2_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_2 = carMultiplyerPercentage_2;
					}
					bool car_3_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_3"].ToString().Trim(), out carMultiplyerPercentage_3);
					if (car_3_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_3 = carMultiplyerPercentage_3;
					}
					bool car_4_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_4"].ToString().Trim(), out carMultiplyerPercentage_4);
					if (car_4_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_4 = carMultiplyerPercentage_4;
					}
					bool car_5_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_5"].ToString().Trim(), out carMultiplyerPercentage_5);
					if (car_5_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_5 = carMultiplyerPercentage_5;
					}
					bool car_6_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_6"].ToString().Trim(), out carMultiplyerPercentage_6);
					if (car_6_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_6 = carMultiplyerPercentage_6;
					}
					bool car_7_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_7"].ToString().Trim(), out carMultiplyerPercentage_7);
					if (car_7_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_7 = carMultiplyerPercentage_7;
					}
					bool car_8_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_8"].ToString().Trim(), out carMultiplyerPercentage_8);
					if (car_8_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_8 = carMultiplyerPercentage_8;
					}
					bool car_9_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_9"].ToString().Trim(), out carMultiplyerPercentage_9);
					if (car_9_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_9 = carMultiplyerPercentage_9;
					}
					bool car_10_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_10"].ToString().Trim(), out carMultiplyerPercentage_10);
					if (car_10_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_10 = carMultiplyerPercentage_10;
					}
					bool car_11_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_11"].ToString().Trim(), out carMultiplyerPercentage_11);
					if (car_11_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_11 = carMultiplyerPercentage_11;
					}
					bool car_12_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_12"].ToString().Trim(), out carMultiplyerPercentage_12);
					if (car_12_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_12 = carMultiplyerPercentage_12;
					}
					bool car_13_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_13"].ToString().Trim(), out carMultiplyerPercentage_13);
					if (car_13_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_13 = carMultiplyerPercentage_13;
					}
					bool car_14_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_14"].ToString().Trim(), out carMultiplyerPercentage_14);
					if (car_14_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_14 = carMultiplyerPercentage_14;
					}
					bool car_15_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_15"].ToString().Trim(), out carMultiplyerPercentage_15);
					if (car_15_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_15 = carMultiplyerPercentage_15;
					}
					bool car_16_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_16"].ToString().Trim(), out carMultiplyerPercentage_16);
					if (car_16_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_16 = carMultiplyerPercentage_16;
					}
					bool car_17_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_17"].ToString().Trim(), out carMultiplyerPercentage_17);
					if (car_17_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_17 = carMultiplyerPercentage_17;
					}
					bool car_18_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_18"].ToString().Trim(), out carMultiplyerPercentage_18);
					if (car_18_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_18 = carMultiplyerPercentage_18;
					}
					bool car_19_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_19"].ToString().Trim(), out carMultiplyerPercentage_19);
					if (car_19_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_19 = carMultiplyerPercentage_19;
					}
					bool car_20_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_20"].ToString().Trim(), out carMultiplyerPercentage_20);
					if (car_20_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_20 = carMultiplyerPercentage_20;
					}
					bool car_21_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_21"].ToString().Trim(), out carMultiplyerPercentage_21);
					if (car_21_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_21 = carMultiplyerPercentage_21;
					}
					bool car_22_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_22"].ToString().Trim(), out carMultiplyerPercentage_22);
					if (car_22_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_22 = carMultiplyerPercentage_22;
					}
					bool car_23_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_23"].ToString().Trim(), out carMultiplyerPercentage_23);
					if (car_23_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_23 = carMultiplyerPercentage_23;
					}
					bool car_24_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_24"].ToString().Trim(), out carMultiplyerPercentage_24);
					if (car_24_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_24 = carMultiplyerPercentage_24;
					}
					bool car_25_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_25"].ToString().Trim(), out carMultiplyerPercentage_25);
					if (car_25_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_25 = carMultiplyerPercentage_25;
					}
					bool car_26_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_26"].ToString().Trim(), out carMultiplyerPercentage_26);
					if (car_26_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_26 = carMultiplyerPercentage_26;
					}
					bool car_27_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_27"].ToString().Trim(), out carMultiplyerPercentage_27);
					if (car_27_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_27 = carMultiplyerPercentage_27;
					}
					bool car_28_Multiplyer_Percentage_val = int.TryParse(extras["car_multiplyer_Percentage_28"].ToString().Trim(), out carMultiplyerPercentage_28);
					if (car_28_Multiplyer_Percentage_val) {
						GameConstants.CarMultiplyerPercentage_28 = carMultiplyerPercentage_28;
					}


					// Costs parse as plain integers: "12000" sets CarCost_1 to 12000, while
					// "12,000" or "12000.0" fails and keeps the old cost.
					bool carCost_1_val = int.TryParse (extras ["car_cost_1"].ToString ().Trim (), out carCost_1);
					if (carCost_1_val) {
						GameConstants.CarCost_1 = carCost_1;
					}

					bool carCost_2_val = int.TryParse (extras ["car_cost_2"].ToString ().Trim (), out carCost_2);
					if (carCost_2_val) {
						GameConstants.CarCost_2 = carCost_2;
					}
					bool carCost_3_val = int.TryParse (extras ["car_cost_3"].ToString ().Trim (), out carCost_3);
					if (carCost_3_val) {
						GameConstants.CarCost_3 = carCost_3;
					}
					bool carCost_4_val = int.TryParse (extras ["car_cost_4"].ToString ().Trim (), out carCost_4);
					if (carCost_4_val) {
						GameConstants.CarCost_4 = carCost_4;
					}
					bool carCost_5_val = int.TryParse (extras ["car_cost_5"].ToString ().Trim (), out carCost_5);
					if (carCost_5_val) {
						GameConstants.CarCost_5 = carCost_5;
					}
					bool carCost_6_val = int.TryParse (extras ["car_cost_6"].ToString ().Trim (), out carCost_6);
					if (carCost_6_val) {
						GameConstants.CarCost_6 = carCost_6;
					}
					bool carCost_7_val = int.TryParse (extras ["car_cost_7"].ToString ().Trim (), out carCost_7);
					if (carCost_7_val) {
						GameConstants.CarCost_7 = carCost_7;
					}
					bool carCost_8_val = int.TryParse (extras ["car_cost_8"].ToString ().Trim (), out carCost_8);
					if (carCost_8_val) {
						GameConstants.CarCost_8 = carCost_8;
					}
					bool carCost_9_val = int.TryParse (extras ["car_cost_9"].ToString ().Trim (), out carCost_9);
					if (carCost_9_val) {
						GameConstants.CarCost_9 = carCost_9;
					}
					bool carCost_10_val = int.TryParse (extras ["car_cost_10"].ToString ().Trim (), out carCost_10);
					if (carCost_10_val) {
						GameConstants.CarCost_10 = carCost_10;
					}
					bool carCost_11_val = int.TryParse (extras ["car_cost_11"].ToString ().Trim (), out carCost_11);
					if (carCost_11_val) {
						GameConstants.CarCost_11 = carCost_11;
					}
					bool carCost_12_val = int.TryParse (extras ["car_cost_12"].ToString ().Trim (), out carCost_12);
					if (carCost_12_val) {
						GameConstants.CarCost_12 = carCost_12;
					}
					bool carCost_13_val = int.TryParse (extras ["car_cost_13"].ToString ().Trim (), out carCost_13);
					if (carCost_13_val) {
						GameConstants.CarCost_13 = carCost_13;
					}
					bool carCost_14_val = int.TryParse (extras ["car_cost_14"].ToString ().Trim (), out carCost_14);
					if (carCost_14_val) {
						GameConstants.CarCost_14 = carCost_14;
					}
					bool carCost_15_val = int.TryParse (extras ["car_cost_15"].ToString ().Trim (), out carCost_15);
					if (carCost_15_val) {
						GameConstants.CarCost_15 = carCost_15;
					}
					bool carCost_16_val = int.TryParse (extras ["car_cost_16"].ToString ().Trim (), out carCost_16);
					if (carCost_16_val) {
						GameConstants.CarCost_16 = carCost_16;
					}
					bool carCost_17_val = int.TryParse (extras ["car_cost_17"].ToString ().Trim (), out carCost_17);
					if (carCost_17_val) {
						GameConstants.CarCost_17 = carCost_17;
					}
					bool carCost_18_val = int.TryParse (extras ["car_cost_18"].ToString ().Trim (), out carCost_18);
					if (carCost_18_val) {
						GameConstants.CarCost_18 = carCost_18;
					}
					bool carCost_19_val = int.TryParse (extras ["car_cost_19"].ToString ().Trim (), out carCost_19);
					if (carCost_19_val) {
						GameConstants.CarCost_19 = carCost_19;
					}
					bool carCost_20_val = int.TryParse (extras ["car_cost_20"].ToString ().Trim (), out carCost_20);
					if (carCost_20_val) {
						GameConstants.CarCost_20 = carCost_20;
					}
					bool carCost_21_val = int.TryParse (extras ["car_cost_21"].ToString ().Trim (), out carCost_21);
					if (carCost_21_val) {
						GameConstants.CarCost_21 = carCost_21;
					}
					bool carCost_22_val = int.TryParse (extras ["car_cost_22"].ToString ().Trim (), out carCost_22);
					if (carCost_22_val) {
						GameConstants.CarCost_22 = carCost_22;
					}
					bool carCost_23_val = int.TryParse (extras ["car_cost_23"].ToString ().Trim (), out carCost_23);
					if (carCost_23_val) {
						GameConstants.CarCost_23 = carCost_23;
					}
					bool carCost_24_val = int.TryParse (extras ["car_cost_24"].ToString ().Trim (), out carCost_24);
					if (carCost_24_val) {
						GameConstants.CarCost_24 = carCost_24;
					}
					bool carCost_25_val = int.TryParse (extras ["car_cost_25"].ToString ().Trim (), out carCost_25);
					if (carCost_25_val) {
						GameConstants.CarCost_25 = carCost_25;
					}
					bool carCost_26_val = int.TryParse (extras ["car_cost_26"].ToString ().Trim (), out carCost_26);
					if (carCost_26_val) {
						GameConstants.CarCost_26 = carCost_26;
					}
					bool carCost_27_val = int.TryParse (extras ["car_cost_27"].ToString ().Trim (), out carCost_27);
					if (carCost_27_val) {
						GameConstants.CarCost_27 = carCost_27;
					}
					bool carCost_28_val = int.TryParse (extras ["car_cost_28"].ToString ().Trim (), out carCost_28);
					if (carCost_28_val) {
						GameConstants.CarCost_28 = carCost_28;
					}









					// Unlike the numeric keys, both feedback texts are assigned without a parse or
					// check, so whatever string the server sends, an empty one included, replaces
					// the current text; a missing key throws at ToString before the assignment.
					GameConstants.FeedbackButtonText = extras ["feedback_button_text"].ToString ();

					// This is the last value read, so it is reached only when every earlier
					// ToString call in the block succeeded.
					GameConstants.FeedbackDefaultText = extras ["feedback_default_text"].ToString ();




				}
			}
		} else {
			// A failed request only logs; every GameConstants value keeps what it had, and this
			// coroutine makes no second attempt.
			Debug.Log ("error " + req.error);
		}
	}
				




/// <summary>
/// Each call adds one to the saved sessionCount and logs a "Start Game" event, so the count follows
/// calls to this method rather than app launches.
/// </summary>
public void PlayButton()
	{
		// GetInt returns the given default of 0 when the key is missing, so the first call stores
		// 1, the next 2, and so on.
		int sessionCount = PlayerPrefs.GetInt ("sessionCount", 0);
		sessionCount += 1;
		PlayerPrefs.SetInt ("sessionCount", sessionCount);
		GAHelper.LogEvent ("Start Game", "Tap");
	}

	/// <summary>
	/// Logs an "Open Settings" tap event and changes no settings itself.
	/// </summary>
	public void LogGAForSettings()
	{
		GAHelper.LogEvent ("Open Settings", "Tap");
	}



	// Update is called once per frame
	void Update () {
		
	}
}
