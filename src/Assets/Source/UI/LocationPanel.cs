/*
 * Handles button taps on a location panel. Each city handler logs an analytics tap event and
 * writes its city to the shared GameDataContainer.instance.worldType. Nothing here loads a scene,
 * so the choice only takes effect where worldType is read later. ShowAchivement opens achievements
 * only when the network is reachable and the player is authenticated.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Source.UI.Base;
using Assets.Source.DataControl.GameData;
namespace Assets.Source.UI {
    public class LocationPanel : Assets.Source.UI.Base.BasePanel {

        public void chooseLocationWorldDelhi() {
            GAHelper.LogEvent("Select Delhi", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_DELHI;
        }

        public void chooseLocationWorldMumbai() {
            GAHelper.LogEvent("Select Mumbai", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_MUMBAI;
        }

        public void chooseLocationWorldBangalore() {
            // The event label reads "Bengaluru" while the enum value is WORLD_BANGALORE.
            GAHelper.LogEvent("Select Bengaluru", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_BANGALORE;
        }

        public void chooseLocationWorldChennai() {
            GAHelper.LogEvent("Select Chennai", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_CHENNAI;
        }

        public void chooseLocationWorldKolkata() {
            GAHelper.LogEvent("Select Kolkata", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_KOLKATA;
        }

        public void chooseLocationWorldPune() {
            GAHelper.LogEvent("Select Pune", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_PUNE;
        }

        public void chooseLocationWorldHyderabad() {
            GAHelper.LogEvent("Select Hyderabad", "Tap");
            GameDataContainer.instance.worldType = GameDataContainer.WORLD_TYPE.WORLD_HYDERABAD;
        }

        public void ShowAchivement() {
            // With no network, a message is shown and no game-services call is made.
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                GameConstants.NoNetworkAvailable();
                return;
            }
            else {
				if (GameServicesHelper.isAuthenticated()) {
					GameServicesHelper.showAchievements();
                } else {
					GameServicesHelper.SignIn(true, false, null);
                }
            }
        }
    }
}
