/*
 * Each frame shows GarageMaster's selected car price. A click raises onBuyCarClick with the car's
 * data slot and price from CarsResourcesContainer at carSelectionIndex, or logs a warning when
 * nothing listens.
 */
using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// Buys the selected car and shows its price.
    /// </summary>
    public class BuyCarButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Unlike BuyButton's paint request, slot 0 carries the whole car data slot, not just its
        /// specs.
        /// </summary>
        public static event onBuy onBuyCarClick;

        public Text priceText;

        public void Update()
        {
            // Set every frame, so the text follows a new selection without any refresh call.
            priceText.text = GarageMaster.instance.selectedCarPrice.ToString();
        }

        /// <summary>
        /// Sends the selected car's slot with its own price.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (onBuyCarClick != null)
            {
                // Read once, so both entries come from the same slot.
                byte index = GarageMaster.instance.carSelectionIndex;
                onBuyCarClick(new object[] {
                    CarsResourcesContainer.instance.carsDataSlots[index],
                    CarsResourcesContainer.instance.carsDataSlots[index].carSpecs.price });
            }
            else
                Debug.LogWarning("No listeners found for event 'onBuyCarClick'");
        }
    }
}
