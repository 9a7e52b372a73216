using Assets.Source.DataControl.VehiclesData;
using Assets.Source.GarageSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// The buy request: slot 0 holds the item, slot 1 its price boxed as a ushort.
    /// </summary>
    public delegate void onBuy(object[] args);

    /// <summary>
    /// Buys the selected paint and shows its price.
    /// </summary>
    public class BuyButton : MonoBehaviour, IPointerClickHandler
    {
        public static event onBuy onBuyClicked;

        public Text priceText;

        public void Update()
        {
            priceText.text = GarageMaster.instance.selectedPaintPrice.ToString();
        }

        /// <summary>
        /// Sends the selected paint's specifications with their own price.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (onBuyClicked != null)
            {
                byte index = GarageMaster.instance.paintSelectionIndex;
                onBuyClicked(new object[] {
                    CarsResourcesContainer.instance.paintDataSlots[index].paintSpecs,
                    CarsResourcesContainer.instance.paintDataSlots[index].paintSpecs.price });
            }
            else
                Debug.LogWarning("No listeners found for event 'onBuyClicked'");
        }
    }
}
