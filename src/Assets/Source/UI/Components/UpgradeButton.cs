using Assets.Source.GarageSystem;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// Requests one upgrade of the selected car's stat and shows what it costs.
    /// </summary>
    public class UpgradeButton : MonoBehaviour, IPointerClickHandler
    {
        public enum UPGRADE_TYPE
        {
            SPEED, HANDLING, BRAKING
        }

        /// <summary>
        /// Raised with upgradeType boxed as an int.
        /// </summary>
        public static event onPanel onUpgradeSelect;

        public UPGRADE_TYPE upgradeType;
        public Text priceText;

        /// <summary>
        /// The garage refreshes its prices every few frames; the text follows them.
        /// </summary>
        public void Update()
        {
            priceText.text = getPrice().ToString();
        }

        /// <summary>
        /// No click sound here: the garage plays the upgrade sound when the upgrade is paid.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (onUpgradeSelect != null)
            {
                onUpgradeSelect((int)upgradeType);
            }
            else
                Debug.LogWarning("No listeners found for event 'onUpgradeSelect'");
        }

        private ushort getPrice()
        {
            switch (upgradeType)
            {
                case UPGRADE_TYPE.SPEED:
                    return GarageMaster.instance.speedUpgradePrice;
                case UPGRADE_TYPE.HANDLING:
                    return GarageMaster.instance.handlingUpgradePrice;
                default:
                    return GarageMaster.instance.brakingUpgradePrice;
            }
        }
    }
}
