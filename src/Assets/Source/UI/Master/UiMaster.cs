/*
 * Drives the garage-scene menu. At startup it hides every registered panel, then shows either the
 * garage and paint panels or the location panel, depending on the garage type held in
 * GameDataContainer. It passes UI actions outward through two static events, one for stepping
 * through cars and one for starting play. Before raising the start event it writes the chosen car
 * and paint indices to PlayerPrefs and logs analytics events through GAHelper. It also listens to
 * purchase, confirm and cancel events from other components to spawn one add-cash pop-up and open
 * the add-cash panel, with a private flag shared by those handlers so that at most one pop-up is
 * spawned until a confirm or cancel clears it.
 */
using UnityEngine;
using System.Collections;
using System.Net.Mime;
using System.Collections.Generic;
using Assets.Source.DataControl.UI;
using Assets.Source.DataControl.GameData;
using Assets.Source.Utilities;
using Assets.Source.UI.Base;
using Assets.Source.UI.Components;
using Assets.Source.GarageSystem;

namespace Assets.Source.UI.Master
{
	/// <summary>
	/// Signature for onCarSwitch handlers. The car-step value reaches them boxed as object, so a
	/// listener must unbox it as int to read it.
	/// </summary>
	public delegate void onCar(object dir);
	/// <summary>
	/// Parameterless signature for onStartGame. Listeners get no data and must read the selection
	/// state from shared singletons themselves.
	/// </summary>
	public delegate void onStart();
    /// <summary>
    /// Implements IMessaging through subscribe and unsubscribe. OnEnable and OnDisable call these,
    /// so handlers stay attached to other classes' static events only while this component is
    /// enabled.
    /// </summary>
    public class UiMaster : MonoBehaviour, IMessaging
	{
		//ui panels
		public GameObject rootPanel;
		/// <summary>
		/// Shown when the garage type is START and hidden otherwise.
		/// </summary>
		public GameObject garagePanel;
		/// <summary>
		/// Deactivated in both branches of loadPanels. Nothing in this class turns it back on.
		/// </summary>
		public GameObject gameTypePanel;
		/// <summary>
		/// Shown only when the garage type is not START.
		/// </summary>
		public GameObject locationPanel;
		/// <summary>
		/// Activated after a short delay, and only in the START branch when it is not already
		/// active in the hierarchy.
		/// </summary>
		public GameObject paintPanel;
        /// <summary>
        /// Every entry is deactivated in Start before the named panels are set, and
        /// openAddCashPanel searches this list for AddCashPanel instances. An empty list only logs
        /// an error in Awake; execution continues.
        /// </summary>
        public List<BasePanel> panels;

		//ui control
		bool _wasPopUpPanelSpawned = false;

		//events
		public static event onCar onCarSwitch;
		/// <summary>
		/// Static, so it is shared by every UiMaster and keeps its listeners across instances.
		/// startGame raises it only after saving and logging the selection.
		/// </summary>
		public static event onStart onStartGame;

		#region UnityScriptMethods

        /// <summary>
        /// Unity calls this after Awake and again each time the component is re-enabled, so the
        /// subscriptions are restored after every disable.
        /// </summary>
        public void OnEnable()
        {
            subscribe();
        }
        /// <summary>
        /// Removing the handlers here matters: otherwise the static events would keep referring to
        /// this instance and call it after it is disabled or destroyed.
        /// </summary>
        public void OnDisable()
        {
            unsubscribe();
        }
		/// <summary>
		/// Runs before OnEnable and Start, so the panel list is checked before loadPanels walks it.
		/// </summary>
		public void Awake()
		{
			initializeObjects();
		}
		/// <summary>
		/// Runs once, after Awake and the first OnEnable, so the panels are laid out with the event
		/// handlers already in place.
		/// </summary>
		public void Start()
		{
            loadPanels();
		}

		#endregion

		#region PrivateMethods

		/// <summary>
		/// Only checks the panel list. A zero count logs an error but does not stop Start from
		/// running loadPanels on the empty list.
		/// </summary>
		void initializeObjects()
		{
			if(panels.Count == 0)
			{
				Debug.LogError("Panels are null");
			}
		}

        /// <summary>
        /// Order matters here. The blanket deactivation runs first, so the explicit SetActive calls
        /// that follow decide the final state of any named panel that is also in the list.
        /// </summary>
        void loadPanels()
        {
            //close panels first
            panels.ForEach(p => { p.gameObject.SetActive(false);});

            //load panels
            if(GameDataContainer.instance.garageType == GameDataContainer.GARAGE_TYPE.START)
            {
                // activeInHierarchy is false when the panel itself is inactive or when any parent
                // is inactive. If paintPanel is in panels, the loop above has just deactivated it,
                // so this check passes.
                if(!paintPanel.activeInHierarchy)
                {
                    // The paint panel is switched on from a coroutine rather than here, so its
                    // activation lands on a later frame, after this Start has returned and the
                    // garage panel is active.
                    StartCoroutine(DelayForPaintPanel());
                }
                garagePanel.SetActive(true);
                gameTypePanel.SetActive(false);
                locationPanel.SetActive(false);
            }
            else
            {
                // Any other garage type goes straight to the location panel. The paint panel is
                // not touched in this branch.
                garagePanel.SetActive(false);
                gameTypePanel.SetActive(false);
                locationPanel.SetActive(true);
            }
        }

        /// <summary>
        /// Started only from loadPanels. It holds no state of its own and just waits, then sets the
        /// panel active.
        /// </summary>
        IEnumerator DelayForPaintPanel()
        {
            // WaitForSeconds uses scaled game time, so with Time.timeScale at 0 this wait would
            // not finish. At normal speed it resumes on the first frame after 0.01 seconds have
            // passed.
            yield return new WaitForSeconds(0.01f);
            paintPanel.SetActive(true);
        }

		/// <summary>
		/// Handler for GarageMerchant.onPurchaseFailed. info is passed unchanged to the pop-up's
		/// setPanelData, so its meaning is set by the merchant and the pop-up.
		/// </summary>
		void spawnPopUpPanel(object info)
		{
			// While the flag is set, further purchase failures are ignored, so repeated failures
			// do not stack pop-ups. Only resetPopUpPanelSpawnCondition clears it.
			if(!_wasPopUpPanelSpawned)
			{	
				_wasPopUpPanelSpawned = true;

				// The prefab reference comes from the UiDataContainer singleton, so that container
				// must exist before a purchase can fail.
				var popUpPanelPrefab = UiDataContainer.instance.popUpAddCashPanel;  
				// Spawned at the world origin. The parenting call below then places it in the UI
				// hierarchy.
				var go = Instantiate(popUpPanelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				// Unity names instantiated copies with a "(Clone)" suffix. Reusing the prefab's
				// name keeps the object name the same as the asset.
				go.name = popUpPanelPrefab.name;
				// worldPositionStays is false, so the prefab's local position, rotation and scale
				// are kept relative to rootPanel instead of being adjusted to hold the
				// world-origin spawn point.
				go.GetComponent<RectTransform>().SetParent(rootPanel.transform, false);

				// The prefab must carry a PopUpAddCash component. The data is handed over after
				// parenting, once the panel sits under rootPanel.
				var panel = go.GetComponent<PopUpAddCash>();
				panel.setPanelData(info);
			}
		}

		/// <summary>
		/// Handler for ConfirmButton.onConfirmAddCash. The event value is not used.
		/// </summary>
		void openAddCashPanel(object val)
		{
			// Checks every panel instead of stopping at the first match, so if several
			// AddCashPanel instances are registered, all of them are activated.
			foreach(var panel in panels)
			{
				if(panel is AddCashPanel)
				{
					// activeSelf reads only the panel's own flag and ignores its parents. An
					// AddCashPanel under an inactive parent gets its flag set but stays hidden.
					if(!panel.gameObject.activeSelf)
					{
						panel.gameObject.SetActive(true);
					}
				}
			}
		}

		/// <summary>
		/// Subscribed to both the confirm and cancel events, so either choice on the pop-up lets
		/// the next purchase failure spawn a new one. The value is ignored.
		/// </summary>
		void resetPopUpPanelSpawnCondition(object val)
		{
			_wasPopUpPanelSpawned = false;
		}

		#endregion
            
		#region PublicMethods

		/// <summary>
		/// Raises onCarSwitch with dir boxed as object. For example, switchCar(1) hands every
		/// listener an object holding the int 1. With no listeners, only a warning is logged.
		/// </summary>
		public void switchCar(int dir)
		{
			// The null check is needed because invoking an event with no subscribers would throw a
			// NullReferenceException.
			if(onCarSwitch != null)
			{
				onCarSwitch(dir);
			}
			else
			{
				// Logs a warning rather than an error, and the call returns with no other effect.
				Debug.LogWarning("No listeners found for event 'onCarSwitch'");
			}
		}

		/// <summary>
		/// When listeners exist, the steps run in this order: save the car and paint indices, log
		/// the car pick, log the mode-specific car and city events, then raise onStartGame. Without
		/// listeners nothing is saved or logged; only a warning appears.
		/// </summary>
		public void startGame()
		{
			if(onStartGame != null)
			{
               

                // Stored as ints under fixed keys. Any code that reads them later must use the
                // same key strings, "last_used_paint" and "last_used_car".
                PlayerPrefs.SetInt("last_used_paint", (int )GarageMaster.instance.paintSelectionIndex);
                // carSelectionIndex also drives the analytics chains below, so the saved car index
                // and the logged model string come from the same value.
                PlayerPrefs.SetInt("last_used_car", (int )GarageMaster.instance.carSelectionIndex);

                Debug.Log("Saved Colour is "+GarageMaster.instance.paintSelectionIndex);

                // PlayerPrefs.Save writes pending values to storage now instead of waiting for a
                // normal quit, so the selection survives an abrupt exit.
                PlayerPrefs.Save();

                // Reads back the value just written, for the log only. It does not change the
                // saved state.
                Debug.Log("Verify saved Colour "+PlayerPrefs.GetInt("last_used_paint"));


                // Maps each index from 0 to 28 to a fixed model string and logs "Select <model>"
                // with the action "Tap". An index outside 0 to 28 matches no branch and logs
                // nothing here, but the save above and the start event below still happen. For
                // example, index 2 logs the third string in this chain.
                if (GarageMaster.instance.carSelectionIndex == 0)
                {

                    GAHelper.LogEvent("Select Cooper", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 1)
                {

                    GAHelper.LogEvent("Select Audi", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 2)
                {

                    GAHelper.LogEvent("Select BMW", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 3)
                {

                    GAHelper.LogEvent("Select PickupTruck", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 4)
                {

                    GAHelper.LogEvent("Select Jeep", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 5)
                {

                    GAHelper.LogEvent("Select Mustang", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 6)
                {

                    GAHelper.LogEvent("Select DodgeViper", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 7)
                {

                    GAHelper.LogEvent("Select Lamborghini", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 8)
                {

                    GAHelper.LogEvent("Select Bugatti", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 9)
                {

                    GAHelper.LogEvent("Select ShelbyKRPro", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 10)
                {

                    GAHelper.LogEvent("Select Nissan370Z", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 11)
                {

                    GAHelper.LogEvent("Select BMWM3E92", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 12)
                {

                    GAHelper.LogEvent("Select AudiR8V10", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 13)
                {

                    GAHelper.LogEvent("Select MuscleCarCeptreZZ650", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 14)
                {

                    GAHelper.LogEvent("Select NissanGTR", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 15)
                {

                    GAHelper.LogEvent("Select ToyoGT86RB", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 16)
                {

                    GAHelper.LogEvent("Select RamSRT10", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 17)
                {

                    GAHelper.LogEvent("Select ZonvordWraith", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 18)
                {

                    GAHelper.LogEvent("Select KoenigAgera", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 19)
                {

                    GAHelper.LogEvent("Select VetteStingray", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 20)
                {

                    GAHelper.LogEvent("Select BMWM3E92GTRS", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 21)
                {

                    GAHelper.LogEvent("Select Charger1969", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 22)
                {

                    GAHelper.LogEvent("Select BMWZ4CAB", "Tap");
                }

                else if (GarageMaster.instance.carSelectionIndex == 23)
                {

                    GAHelper.LogEvent("Select MercedesMBSLS", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 24)
                {

                    GAHelper.LogEvent("Select MCLaren12C", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 25)
                {

                    GAHelper.LogEvent("Select FerrariF458", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 26)
                {

                    GAHelper.LogEvent("Select FordSVTRaptor", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 27)
                {

                    GAHelper.LogEvent("Select CamaroZLR", "Tap");
                }
                else if (GarageMaster.instance.carSelectionIndex == 28)
                {

                    GAHelper.LogEvent("Select Hummer_PF", "Tap");
                }




                // The same index-to-string list is repeated for each mode, with the category
                // "Start - OW" here and "Start - TW" for TWO_WAYS. Any other game type skips both
                // the car and city events. Adding a car means extending all three chains with the
                // same index and string.
                if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.ONE_WAY)
                {


                    // Four-argument LogEvent: the category, the action "Car Used", the model
                    // string as the label, and a value of 0.
                    if (GarageMaster.instance.carSelectionIndex == 0)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "Cooper", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 1)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","Audi", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 2)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "BMW", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 3)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","PickupTruck", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 4)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "Jeep", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 5)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","Mustang", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 6)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "DodgeViper", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 7)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","Lamborghini", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 8)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "Bugatti", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 9)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "ShelbyKRPro", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 10)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "Nissan370Z", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 11)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","BMWM3E92", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 12)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "AudiR8V10", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 13)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "MuscleCarCeptreZZ650", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 14)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","NissanGTR", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 15)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used", "ToyoGT86RB", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 16)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","RamSRT10", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 17)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","ZonvordWraith", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 18)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","KoenigAgera", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 19)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","VetteStingray", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 20)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","BMWM3E92GTRS", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 21)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","Charger1969", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 22)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","BMWZ4CAB", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 23)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","MercedesMBSLS", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 24)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","MCLaren12C", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 25)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","FerrariF458", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 26)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","FordSVTRaptor", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 27)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used","CamaroZLR", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 28)
                    {
                        GAHelper.LogEvent("Start - OW","Car Used" ,"Hummer_PF", 0);
                    }




                    // The city event follows the car event. For example, WORLD_PUNE logs "Start
                    // Pune - OW". A world type not listed here logs nothing. The WORLD_BANGALORE
                    // value logs the label "Bengaluru".
                    if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_DELHI)
                    {

                        GAHelper.LogEvent("Start Delhi - OW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_MUMBAI)
                    {

                        GAHelper.LogEvent("Start Mumbai - OW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_BANGALORE)
                    {

                        GAHelper.LogEvent("Start Bengaluru - OW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_CHENNAI)
                    {

                        GAHelper.LogEvent("Start Chennai - OW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_KOLKATA)
                    {

                        GAHelper.LogEvent("Start Kolkata - OW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_PUNE)
                    {

                        GAHelper.LogEvent("Start Pune - OW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_HYDERABAD)
                    {

                        GAHelper.LogEvent("Start Hyderabad - OW", "Tap");
                    }




                            


                }
                else   if (GameDataContainer.instance.gameType == GameDataContainer.GAME_TYPE.TWO_WAYS)
                {




                    // Same mapping as the ONE_WAY branch, under the "Start - TW" category. The
                    // strings must stay in step with the other two chains so the reports line up.
                    if (GarageMaster.instance.carSelectionIndex == 0)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Cooper", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 1)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Audi", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 2)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "BMW", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 3)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "PickupTruck", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 4)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Jeep", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 5)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Mustang", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 6)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "DodgeViper", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 7)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Lamborghini", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 8)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Bugatti", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 9)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "ShelbyKRPro", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 10)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Nissan370Z", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 11)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "BMWM3E92", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 12)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "AudiR8V10", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 13)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "MuscleCarCeptreZZ650", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 14)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "NissanGTR", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 15)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "ToyoGT86RB", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 16)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "RamSRT10", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 17)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "ZonvordWraith", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 18)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "KoenigAgera", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 19)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "VetteStingray", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 20)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "BMWM3E92GTRS", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 21)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Charger1969", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 22)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "BMWZ4CAB", 0);
                    }

                    else if (GarageMaster.instance.carSelectionIndex == 23)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "MercedesMBSLS", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 24)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "MCLaren12C", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 25)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "FerrariF458", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 26)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "FordSVTRaptor", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 27)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "CamaroZLR", 0);
                    }
                    else if (GarageMaster.instance.carSelectionIndex == 28)
                    {
                        GAHelper.LogEvent("Start - TW", "Car Used", "Hummer_PF", 0);
                    }




                    // The TWO_WAYS city events mirror the ONE_WAY ones with a "- TW" suffix. For
                    // example, WORLD_DELHI logs "Start Delhi - TW".
                    if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_DELHI)
                {

                        GAHelper.LogEvent("Start Delhi - TW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_MUMBAI)
                    {

                        GAHelper.LogEvent("Start Mumbai - TW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_BANGALORE)
                    {

                        GAHelper.LogEvent("Start Bengaluru - TW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_CHENNAI)
                    {

                        GAHelper.LogEvent("Start Chennai - TW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_KOLKATA)
                    {

                        GAHelper.LogEvent("Start Kolkata - TW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_PUNE)
                    {

                        GAHelper.LogEvent("Start Pune - TW", "Tap");
                    }
                    else if (GameDataContainer.instance.worldType == GameDataContainer.WORLD_TYPE.WORLD_HYDERABAD)
                    {

                        GAHelper.LogEvent("Start Hyderabad - TW", "Tap");
                    }


                }
                

                // Raised last, after the selection is saved and logged, so listeners that start
                // play find PlayerPrefs already holding the chosen car and paint indices.
                onStartGame();
			}
			else
			{
				Debug.LogWarning("No listeners found for event 'onStartGame'");
			}
		}


		#endregion

		#region IMessaging

		/// <summary>
		/// Both confirm handlers are added to the same event in this order, and multicast delegates
		/// run in subscription order. On confirm, the add-cash panel therefore opens before the
		/// pop-up flag is cleared.
		/// </summary>
		public void subscribe()
		{
			// Each failed purchase reported by the merchant goes to spawnPopUpPanel, which the
			// flag limits to one open pop-up.
			GarageMerchant.onPurchaseFailed += spawnPopUpPanel;
			ConfirmButton.onConfirmAddCash += openAddCashPanel;
			ConfirmButton.onConfirmAddCash += resetPopUpPanelSpawnCondition;
			// Cancelling only clears the flag; it opens no panel.
			CancelButton.onCancelClose += resetPopUpPanelSpawnCondition;
		}

		/// <summary>
		/// Must remove exactly the handlers that subscribe added. Any += without a matching -=
		/// leaves a handler attached to a static event.
		/// </summary>
		public void unsubscribe()
		{
			GarageMerchant.onPurchaseFailed -= spawnPopUpPanel;
			ConfirmButton.onConfirmAddCash -= openAddCashPanel;
			ConfirmButton.onConfirmAddCash -= resetPopUpPanelSpawnCondition;
			CancelButton.onCancelClose -= resetPopUpPanelSpawnCondition;
		}

		#endregion
	}
}
