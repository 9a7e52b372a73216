/*
 * Sells cars and paint, and handles wheels by type, by spending the profile's cash. Buy-button
 * events that the constructor subscribes to feed receiveBuyRequest. It copies the arguments, takes
 * the price from the second one, skips items already unlocked at GarageMaster's current selection
 * and passes the rest to tryUnlockItem. That method logs tap events, deducts cash, marks the
 * selected slot in CarsResourcesContainer unlocked at price zero, logs buy events and checks
 * achievements. When cash is short it raises onPurchaseFailed instead, and both paths clear the
 * stored request. Upgrade prices come from a separate pair of helpers driven by game preferences.
 */
namespace Assets.Source.GarageSystem
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
	using Source.UI.Base;
	using Source.UI.Components;
	using Source.DataControl.VehiclesData;
	using Source.DataControl.CarsData.Components;
	using Source.Audio;
	using Source.Audio.Components;
	using Source.DataControl.GamePreferences;
	using Source.Utilities;
	using Source.DataControl.Profile;

	
	public class GarageMerchant : IMessaging
	{
		/// <summary>
		/// Step size between upgrade levels in stat units, copied from game preferences in the
		/// constructor; it is the divisor in getNextUpgradeIndex.
		/// </summary>
		private ushort upgradePercentage;
		/// <summary>
		/// Price of the first upgrade level; updateUpgradePriceForSelection charges whole multiples
		/// of it.
		/// </summary>
		private ushort initialUpgradePrice;
		private ushort _speedUpgradePrice;
		private ushort _handlingUpgradePrice;
		private ushort _brakingUpgradePrice;
		/// <summary>
		/// Copy of the latest buy event's arguments. Element 0 is the item, whose type picks the
		/// branch, and element 1 is the boxed price. flushPurchaseData sets it back to null after
		/// every attempt.
		/// </summary>
		private object[] buyRequestData;
		/// <summary>
		/// Price unboxed from the request, reset to 0 after each attempt whether or not it
		/// succeeded.
		/// </summary>
		private ushort objectPrice;

	//    	Constructor [CLASS `GARAGE_MERCHANT`]
		public GarageMerchant()
		{
			// Handlers are attached before the preference values are read, so buy events reach
			// this instance from construction onward.
			subscribe();
			// Preference values are copied once, so later changes in GamePrefsContainer do not
			// reach an existing merchant.
			upgradePercentage = GamePrefsContainer.instance.upgradePercentage;
			initialUpgradePrice = GamePrefsContainer.instance.startUpgradePrice;

		}

    	//	DESTRUCTOR [CLASS `GARAGE__MERCHANT`]
		~GarageMerchant()
		{
			// Detaches the handler from the static button events when the finalizer runs.
			unsubscribe();
		}

        #region PROPERTIES

		//	CURRENT_CASH [AMOUNT OF CURRENT CASH]	
		public int CurrentCash {
			// Read from the profile on every access, so each check sees the current balance; as an
			// int it widens ushort prices in the comparisons.
			get { return ProfileDataContainer.instance.getUserCash(); }
		}

		public ushort SpeedUpgradePrice {
			get { return _speedUpgradePrice; }
			private set { _speedUpgradePrice = value; }
		}

		public ushort HandlingUpgradePrice {
			get { return _handlingUpgradePrice; }
			private set {  _handlingUpgradePrice = value; }
		}

		public ushort BrakingUpgradePrice {
			get { return _brakingUpgradePrice; }
			private set {  _brakingUpgradePrice = value; }
		}

        #endregion

		//	PURCHASE_UNLOCK_METHODS
		public bool upgradeTransaction(ushort price)
		{
			// Spends the price only when the balance covers it, and plays no sound. With cash 300,
			// a price of 300 succeeds and leaves 0; a price of 301 returns false and deducts
			// nothing.
			if (price > CurrentCash)
			{
				return false;
			}

			if (price <= CurrentCash)
			{
				ProfileDataContainer.instance.subtractCash(price);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Shared handler for both buy-button events. args needs at least two elements, and args[1]
		/// must be a boxed ushort.
		/// </summary>
		private void receiveBuyRequest(object[] args)
		{
			Debug.Log("ReceiveBuyRequest");
			// Getting all the relevant objects
			byte argsCount = (byte)args.Length;
			buyRequestData = new object[argsCount];
			for (byte i = 0; i < argsCount; i++)
			{
				buyRequestData[i] = args[i];
			}

			// Unboxing needs the exact type: a boxed int here throws InvalidCastException rather
			// than converting.
			objectPrice = (ushort) buyRequestData[1];

			if (buyRequestData[0] is PaintSpecifications)
			{
				// The owned check reads the slot at GarageMaster's current paint selection, not
				// the object passed in, so the selection must match the item whose button was
				// pressed.
				if (CarsResourcesContainer.instance.paintDataSlots[GarageMaster.instance.paintSelectionIndex].paintSpecs.isUnlocked)
				{
					Debug.Log("Already bought");
					return;
				}

				Debug.Log("Attempt To Buy");
				tryUnlockItem(buyRequestData[0], objectPrice);
				return;
			}

			//	CAR SPECS
			if (buyRequestData[0] is CarDataSlot)
			{
				// Same rule for cars, using carSelectionIndex. A request whose first argument is
				// neither paint nor a car slot is ignored.
				if (CarsResourcesContainer.instance.carsDataSlots[GarageMaster.instance.carSelectionIndex].carSpecs.isUnlocked)
				{
					Debug.Log("Already bought");
					return;
				}
				Debug.Log("Attempt To Buy");
				tryUnlockItem(buyRequestData[0], objectPrice);
			}
		}

		/// <summary>
		/// Same balance rule as upgradeTransaction, but also plays the purchase sound when the cash
		/// is spent.
		/// </summary>
		private bool purchaseTransaction(ushort price)
		{
			if (price > CurrentCash)
			{
				return false;
			}

			if (price <= CurrentCash)
			{
                ProfileDataContainer.instance.subtractCash(price);
				AudioObject.instance.playPurchaseSound();
				return true;
			}

			return false;
		}

		private void tryUnlockItem(object purchaseObj, ushort price)
		{
			#region GA_LOG_EVENT
			// Reused for the tap-event index and then for the slot to unlock; it is always re-read
			// from GarageMaster before use.
			byte index;
			// Tap events are logged before the cash check, so they record every attempt, including
			// those that fail. Car indexes 1 to 28 each have an event; 0 or anything above 28 logs
			// nothing.
			if (purchaseObj is CarDataSlot) 
			{
				index= GarageMaster.instance.carSelectionIndex;
				if (index == 1) {
					GAHelper.LogEvent ("Get Audi","Tap");
				} else if (index == 2) {
					GAHelper.LogEvent ("Get BMW","Tap");
				} else if (index == 3) {
					GAHelper.LogEvent ("Get PickupTruck","Tap");
				} else if (index == 4) {
					GAHelper.LogEvent ("Get Jeep","Tap");
				} else if (index == 5) {
					GAHelper.LogEvent ("Get Mustang","Tap");
				} else if (index == 6) {
					GAHelper.LogEvent ("Get DodgeViper","Tap");
				} else if (index == 7) {
					GAHelper.LogEvent ("Get Lamborghini","Tap");
				} else if (index == 8) {
					GAHelper.LogEvent ("Get Bugatti","Tap");
				} else if (index == 9) {
					GAHelper.LogEvent ("Get ShelbyKRPro","Tap");
				} else if (index == 10) {
					GAHelper.LogEvent ("Get Nissan370Z","Tap");
				} else if (index == 11) {
					GAHelper.LogEvent ("Get BMWM3E92","Tap");
				} else if (index == 12) {
					GAHelper.LogEvent ("Get AudiR8V10","Tap");
				} else if (index == 13) {
					GAHelper.LogEvent ("Get MuscleCarCeptreZZ650","Tap");
				} else if (index == 14) {
					GAHelper.LogEvent ("Get NissanGTR","Tap");
				} else if (index == 15) {
					GAHelper.LogEvent ("Get ToyoGT86RB","Tap");
				} else if (index == 16) {
					GAHelper.LogEvent ("Get RamSRT10","Tap");
				} else if (index == 17) {
					GAHelper.LogEvent ("Get ZonvordWraith","Tap");
				} else if (index == 18) {
					GAHelper.LogEvent ("Get KoenigAgera","Tap");
				} else if (index == 19) {
					GAHelper.LogEvent ("Get VetteStingray","Tap");
				} else if (index == 20) {
					GAHelper.LogEvent ("Get BMWM3E92GTRS","Tap");
				} else if (index == 21) {
					GAHelper.LogEvent ("Get Charger1969","Tap");
				} else if (index == 22) {
					GAHelper.LogEvent ("Get BMWZ4CAB","Tap");
				} else if (index == 23) {
					GAHelper.LogEvent ("Get MercedesMBSLS","Tap");
				} else if (index == 24) {
					GAHelper.LogEvent ("Get MCLaren12C","Tap");
				} else if (index == 25) {
					GAHelper.LogEvent ("Get FerrariF458","Tap");
				} else if (index == 26) {
					GAHelper.LogEvent ("Get FordSVTRaptor","Tap");
				} else if (index == 27) {
					GAHelper.LogEvent ("Get CamaroZLR","Tap");
				} else if (index == 28) {
					GAHelper.LogEvent ("Get Hummer_PF","Tap");
				}
			}
			if (purchaseObj is PaintSpecifications) 
			{
				// Paint index 0 logs a select event, 1 to 8 log get events, and higher indexes log
				// nothing.
				index = GarageMaster.instance.paintSelectionIndex;
				if (index == 0) {
					GAHelper.LogEvent ("Select Colour 1", "Tap");
				} else if (index == 1) {
					GAHelper.LogEvent ("Get Colour 2", "Tap");
				} else if (index == 2) {
					GAHelper.LogEvent ("Get Colour 3", "Tap");
				} else if (index == 3) {
					GAHelper.LogEvent ("Get Colour 4", "Tap");
				} else if (index == 4) {
					GAHelper.LogEvent ("Get Colour 5", "Tap");
				} else if (index == 5) {
					GAHelper.LogEvent ("Get Colour 6", "Tap");
				} else if (index == 6) {
					GAHelper.LogEvent ("Get Colour 7", "Tap");
				} else if (index == 7) {
					GAHelper.LogEvent ("Get Colour 8", "Tap");
				} else if (index == 8) {
					GAHelper.LogEvent ("Get Colour 9", "Tap");
				}
			}
			#endregion

			// Only when cash was deducted does the slot at the matching GarageMaster selection get
			// unlocked; the item's type decides which list is changed.
			if (purchaseTransaction(price))
			{
				if (purchaseObj is PaintSpecifications)
				{
                    index = GarageMaster.instance.paintSelectionIndex;
                    // The unlock flag and a zero price are written together on the slot.
                    CarsResourcesContainer.instance.paintDataSlots[index].paintSpecs.isUnlocked = true;
					CarsResourcesContainer.instance.paintDataSlots[index].paintSpecs.price = 0;
					#region GA_LOG_EVENT_BUY
					// Buy events exist for paint indexes 1 to 8; index 0 logs none.
					if (index == 1) 
					{
						GAHelper.LogEvent ("Buy Colour 2", "Tap");
					} 
					else if (index == 2) 
					{
						GAHelper.LogEvent ("Buy Colour 3", "Tap");
					} 
					else if (index == 3) 
					{
						GAHelper.LogEvent ("Buy Colour 4", "Tap");
					} 
					else if (index == 4) 
					{
						GAHelper.LogEvent ("Buy Colour 5", "Tap");
					} 
					else if (index == 5) 
					{
						GAHelper.LogEvent ("Buy Colour 6", "Tap");
					} 
					else if (index == 6) 
					{
						GAHelper.LogEvent ("Buy Colour 7", "Tap");
					} 
					else if (index == 7) 
					{
						GAHelper.LogEvent ("Buy Colour 8", "Tap");
					} 
					else if (index == 8) 
					{
						GAHelper.LogEvent ("Buy Colour 9", "Tap");
					} 

					#endregion
				}

				if (purchaseObj is WheelSpecifications)
				{
                    // Wheels are unlocked here by wheelsSelectionIndex but log no tap or buy
                    // events.
                    index = GarageMaster.instance.wheelsSelectionIndex;
                    CarsResourcesContainer.instance.wheelsDataSlots[index].wheelSpecs.isUnlocked = true;
                    CarsResourcesContainer.instance.wheelsDataSlots[index].wheelSpecs.price = 0;
				}

				if (purchaseObj is CarDataSlot)
				{
                    index = GarageMaster.instance.carSelectionIndex;
                    CarsResourcesContainer.instance.carsDataSlots[index].carSpecs.isUnlocked = true;
                    CarsResourcesContainer.instance.carsDataSlots[index].carSpecs.price = 0;	

					#region GA_LOG_EVENT_1
					if (index == 1) 
					{
						// Each car buy logs three events: the play count bucketed by EstimateVal,
						// the session count from PlayerPrefs (0 when the key is missing) and that
						// car's constant cost from GameConstants, not the price actually charged.
						GAHelper.LogEvent ("Buy Audi","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)) ,0L);
						GAHelper.LogEvent ("Buy Audi","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Audi","Price of car",GameConstants.CarCost_1.ToString(),0L);
					}
					else if (index == 2) 
					{
						GAHelper.LogEvent ("Buy BMW","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)) ,0L);
						GAHelper.LogEvent ("Buy BMW","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString() ,0L);
						GAHelper.LogEvent ("Buy BMW","Price of car",GameConstants.CarCost_2.ToString(),0L);
					} 
					else if (index == 3) 
					{
						GAHelper.LogEvent ("Buy PickupTruck","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy PickupTruck","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy PickupTruck","Price of car",GameConstants.CarCost_3.ToString(),0L);
					} 
					else if (index == 4) 
					{
						GAHelper.LogEvent ("Buy Jeep","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy Jeep","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Jeep","Price of car",GameConstants.CarCost_4.ToString(),0L);
					} 
					else if (index == 5) 
					{
						GAHelper.LogEvent ("Buy Mustang","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy Mustang","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Mustang","Price of car",GameConstants.CarCost_5.ToString(),0L);
					} 
					else if (index == 6) 
					{
						GAHelper.LogEvent ("Buy DodgeViper","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy DodgeViper","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy DodgeViper","Price of car",GameConstants.CarCost_6.ToString(),0L);
					} 
					else if (index == 7) 
					{
						GAHelper.LogEvent ("Buy Lamborghini","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy Lamborghini","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Lamborghini","Price of car",GameConstants.CarCost_7.ToString(),0L);
					} 
					else if (index == 8) 
					{
						GAHelper.LogEvent ("Buy Bugatti","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy Bugatti","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Bugatti","Price of car",GameConstants.CarCost_8.ToString(),0L);
					} 
					else if (index == 9) 
					{
						GAHelper.LogEvent ("Buy ShelbyKRPro","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy ShelbyKRPro","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy ShelbyKRPro","Price of car",GameConstants.CarCost_9.ToString(),0L);
					} 
					else if (index == 10) 
					{
						GAHelper.LogEvent ("Buy Nissan370Z","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy Nissan370Z","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Nissan370Z","Price of car",GameConstants.CarCost_10.ToString(),0L);
					} 
					else if (index == 11) 
					{
						GAHelper.LogEvent ("Buy BMWM3E92","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy BMWM3E92","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy BMWM3E92","Price of car",GameConstants.CarCost_11.ToString(),0L);
					} 
					else if (index == 12) 
					{
						GAHelper.LogEvent ("Buy AudiR8V10","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy AudiR8V10","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy AudiR8V10","Price of car",GameConstants.CarCost_12.ToString(),0L);
					} 
					else if (index == 13) 
					{
						GAHelper.LogEvent ("Buy MuscleCarCeptreZZ650","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy MuscleCarCeptreZZ650","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy MuscleCarCeptreZZ650","Price of car",GameConstants.CarCost_13.ToString(),0L);
					} 
					else if (index == 14) 
					{
						GAHelper.LogEvent ("Buy NissanGTR","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy NissanGTR","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy NissanGTR","Price of car",GameConstants.CarCost_14.ToString(),0L);
					} 
					else if (index == 15) 
					{
						GAHelper.LogEvent ("Buy ToyoGT86RB","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy ToyoGT86RB","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy ToyoGT86RB","Price of car",GameConstants.CarCost_15.ToString(),0L);
					} 
					else if (index == 16) 
					{
						GAHelper.LogEvent ("Buy RamSRT10","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy RamSRT10","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy RamSRT10","Price of car",GameConstants.CarCost_16.ToString(),0L);
					} 
					else if (index == 17) 
					{
						GAHelper.LogEvent ("Buy ZonvordWraith","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy ZonvordWraith","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy ZonvordWraith","Price of car",GameConstants.CarCost_17.ToString(),0L);
					} 
					else if (index == 18) 
					{
						GAHelper.LogEvent ("Buy KoenigAgera","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy KoenigAgera","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy KoenigAgera","Price of car",GameConstants.CarCost_18.ToString(),0L);
					} 
					else if (index == 19) 
					{
						GAHelper.LogEvent ("Buy VetteStingray","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy VetteStingray","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy VetteStingray","Price of car",GameConstants.CarCost_19.ToString(),0L);
					} 
					else if (index == 20) 
					{
						GAHelper.LogEvent ("Buy BMWM3E92GTRS","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy BMWM3E92GTRS","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy BMWM3E92GTRS","Price of car",GameConstants.CarCost_20.ToString(),0L);
					} 
					else if (index == 21) 
					{
						GAHelper.LogEvent ("Buy Charger1969","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy Charger1969","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Charger1969","Price of car",GameConstants.CarCost_21.ToString(),0L);
					} 
					else if (index == 22) 
					{
						GAHelper.LogEvent ("Buy BMWZ4CAB","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy BMWZ4CAB","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy BMWZ4CAB","Price of car",GameConstants.CarCost_22.ToString(),0L);
					} 
					else if (index == 23) 
					{
						GAHelper.LogEvent ("Buy MercedesMBSLS","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy MercedesMBSLS","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy MercedesMBSLS","Price of car",GameConstants.CarCost_23.ToString(),0L);
					} 
					else if (index == 24) 
					{
						GAHelper.LogEvent ("Buy MCLaren12C","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy MCLaren12C","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy MCLaren12C","Price of car",GameConstants.CarCost_24.ToString(),0L);
					} 
					else if (index == 25) 
					{
						GAHelper.LogEvent ("Buy FerrariF458","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy FerrariF458","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy FerrariF458","Price of car",GameConstants.CarCost_25.ToString(),0L);
					} 
					else if (index == 26) 
					{
						GAHelper.LogEvent ("Buy FordSVTRaptor","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy FordSVTRaptor","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy FordSVTRaptor","Price of car",GameConstants.CarCost_26.ToString(),0L);
					} 
					else if (index == 27) 
					{
						GAHelper.LogEvent ("Buy CamaroZLR","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy CamaroZLR","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy CamaroZLR","Price of car",GameConstants.CarCost_27.ToString(),0L);
					} 
					else if (index == 28) 
					{
						GAHelper.LogEvent ("Buy Hummer_PF","Gameplays",EstimateVal(PlayerPrefs.GetInt("GamePlay",0)),0L);
						GAHelper.LogEvent ("Buy Hummer_PF","Session Count",PlayerPrefs.GetInt("sessionCount",0).ToString(),0L);
						GAHelper.LogEvent ("Buy Hummer_PF","Price of car",GameConstants.CarCost_28.ToString(),0L);
					}
				}
				#endregion 

				#region PLAYER_GAME_SERVICES
				// Runs after the unlock flag is set, so the unlocked-car count already includes
				// this car.
				UpdatePurchaseAchievements(purchaseObj);
				#endregion

				//OTHER
				flushPurchaseData();
			}
			else
			{
				// On a shortfall nothing is deducted or unlocked; the price is handed to
				// onPurchaseFailed listeners as an object.
				triggerAddCashPopUp(price);
				flushPurchaseData();
			}
		}

		/// <summary>
		/// Clears the request so that a stale price or item is not kept until the next click.
		/// </summary>
		private void flushPurchaseData()
		{
			buyRequestData = null;
			objectPrice = 0;
		}

		//	UI_TRIGGER_METHODS
		public static event onPurchase onPurchaseFailed;
		/// <summary>
		/// The event is static, so one listener hears failures from every merchant instance; with
		/// no listener only a warning is logged.
		/// </summary>
		public void triggerAddCashPopUp(object val)
		{
			if (onPurchaseFailed != null)
			{
				onPurchaseFailed(val);
			}
			else
			{
				Debug.LogWarning("No listeners found for event 'onPurchaseFailed'");
			}
		}

		/// <summary>
		/// Empty; event wiring happens through subscribe and unsubscribe instead.
		/// </summary>
		public void OnEnable() {	}
		public void OnDisable() { }

		public void subscribe()
		{
			//	SUBSCRIPTION FOR THE BUY BUTTONS
			BuyButton.onBuyClicked 			+= receiveBuyRequest;
			// Both events share one handler, which tells items apart by the type of args[0]. Each
			// call to subscribe adds another copy, so two calls make one click run
			// receiveBuyRequest twice.
			BuyCarButton.onBuyCarClick		+= receiveBuyRequest;
		}

		public void unsubscribe()
		{
			//	UNSUBSCRIPTION FOR THE BUY BUTTONS
			BuyButton.onBuyClicked 							-= receiveBuyRequest;
			// Removes one copy of the handler from each event.
			BuyCarButton.onBuyCarClick						-= receiveBuyRequest;
		}

        public ushort getNextUpgradeIndex(ushort defaultValue, ushort currentValue, ushort maxValue)
        {
            // Levels already bought plus one, using integer division. With default 100, current
            // 120 and upgradePercentage 10: (120 - 100) / 10 + 1 = 3. A partial step rounds down,
            // so current 125 also gives 3.
            return (ushort) ((currentValue - defaultValue)/upgradePercentage + 1);

        }

        public ushort getActualUpgradePrice(ushort upgradeIndex, ushort initialUpgradePrice)
        {
            // The parameter, not the field of the same name, is used here. Index 3 at 50 each
            // gives 150; the cast keeps only 16 bits of larger products.
            return (ushort)(upgradeIndex*initialUpgradePrice);
        }

        public ushort updateUpgradePriceForSelection(ushort selectionDefaultVal, ushort selectionCurrentVal, ushort selectionMaxVal)
        {
            ushort nextUpgradeIndex =
                getNextUpgradeIndex(selectionDefaultVal, selectionCurrentVal,selectionMaxVal);

            // Passes the field, so callers only supply the stat values. Continuing the example,
            // level 3 at an initial price of 50 costs 150.
            ushort upgradePrice = getActualUpgradePrice(nextUpgradeIndex,this.initialUpgradePrice);

            return upgradePrice;

        }

		private void UpdatePurchaseAchievements(object purchasedObj)
		{
			Debug.Log("UpdatePurchaseAchievements");
			if (purchasedObj is CarDataSlot)
			{
				// Total car slots, compared below with the number unlocked to detect owning every
				// car.
				int carCount = CarsResourcesContainer.instance.carsDataSlots.Length;
				Debug.Log("TOTAL CARS in System" + carCount);
				string newAchievement = string.Empty;

				int totalCountNow =  CarsResourcesContainer.instance.CountUnlockedCars();

				Debug.Log("Total Cars Now" + totalCountNow);

				// Owning exactly two cars selects the second-car achievement.
				if (totalCountNow == 2)
				{
					newAchievement = AchievementsManager.ACHIEVEMENT_UNLOCK_CAR_SECOND;
				}

				// Checked second, so when the list holds only two cars the all-cars achievement
				// replaces the second-car one; at most one achievement is sent per purchase.
				if (totalCountNow == carCount)
				{
					newAchievement = AchievementsManager.ACHIEVEMENT_UNLOCK_CAR_ALL;
				}

				if (newAchievement != string.Empty)
				{
                   GameServicesHelper.UnlockAchievements(newAchievement);
				}
			}
		}

		/// <summary>
		/// Turns a play count into a label for analytics: the exact number below 6, ranges five
		/// wide from 6 to 50, ten wide from 51 to 200, and one fixed label above 200. For example,
		/// 7 gives "6 to 10" and 155 gives "151 to 160".
		/// </summary>
		private string EstimateVal(int val)
		{
			string estVal =string.Empty;
		
			// Negative values also fall here and come out as their own digits.
			if (val <6) 
			{
				estVal = val.ToString ();
			} 
			else if(val >=6 && val<=10)
			{
				estVal = "6 to 10";
			}
			else if(val >=11 && val<=15)
			{
				estVal ="11 to 15";
			}
			else if(val >=16 && val<=20)
			{
				estVal ="16 to 20";
			}
			else if(val >=21 && val<=25)
			{
				estVal ="21 to 25";				
			}
			else if(val >=26 && val<=30)
			{
				estVal ="26 to 30";
			}
			else if(val >=31 && val<=35)
			{
				estVal ="31 to 35";
			}
			else if(val >=36 && val<=40)
			{
				estVal ="36 to 40";
			}
			else if(val >=41 && val<=45)
			{
				estVal ="41 to 45";
			}
			else if(val >=46 && val<=50)
			{
				estVal ="46 to 50";
			}
			else if(val >=51 && val<=60)
			{
				estVal ="51 to 60";
			}
			else if(val >=61 && val<=70)
			{
				estVal ="61 to 70";
			}
			else if(val >=71 && val<=80)
			{
				estVal ="71 to 80";
			}
			else if(val >=81 && val<=90)
			{
				estVal ="81 to 90";
			}
			else if(val >=91 && val<=100)
			{
				estVal ="91 to 100";
			}
			else if(val >=101 && val<=110)
			{
				estVal ="101 to 110";
			}
			else if(val >=111 && val<=120)
			{
				estVal ="111 to 120";
			}
			else if(val >=121 && val<=130)
			{
				estVal ="121 to 130";
			}
			else if(val >=131 && val<=140)
			{
				estVal ="131 to 140";
			}
			else if(val >=141 && val<=150)
			{
				estVal ="141 to 150";
			}
			else if(val >=151 && val<=160)
			{
				estVal ="151 to 160";
			}
			else if(val >=161 && val<=170)
			{
				estVal ="161 to 170";
			}
			else if(val >=171 && val<=180)
			{
				estVal ="171 to 180";
			}
			else if(val >=181 && val<=190)
			{
				estVal ="181 to 190";
			}
			else if(val >=191 && val<=200)
			{
				estVal ="191 to 200";
			}
			else if(val > 200)
			{
				// Every value from 201 up gets this same label.
				estVal =">201";
			}
			return estVal;
		}
	}
}
