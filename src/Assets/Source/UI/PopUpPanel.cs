/*
 * Purchase confirmation pop-up that fills its message with the price of the paint or wheel item it
 * is given.
 */
using UnityEngine;
using Assets.Source.DataControl.CarsData;
using Assets.Source.DataControl.CarsData.Components;
using Assets.Source.Utilities;
using Assets.Source.UI.Base;
using UnityEngine.UI;

namespace Assets.Source.UI
{
    public class PopUpPanel : BasePanel
    {
        #region Inspector variables

        public CarSpecifications carDataSlot;
        public WheelSpecifications wheelDataSlot;
        public PaintSpecifications paintDataSlot;
        public ushort itemPrice;
        public Button confirmButton;
        public Text popUpMessageText;

        #endregion Inspector variables

        #region Private variables

        private string message = string.Empty;

        #endregion Private variables

        #region MyRegion

        /// <summary>
        /// Picks the message by the argument's runtime type: paint and wheel specifications set
        /// their slot and price text, and any other type leaves the previous message and slots as
        /// they were.
        /// </summary>
        public void setPanelData(object args)
        {
            if (args is PaintSpecifications)
            {
                paintDataSlot = (PaintSpecifications)args;
                message = string.Format("Do you really want to buy paint for {0}?!", paintDataSlot.price);
                popUpMessageText.text = message;
            }

            if (args is WheelSpecifications)
            {
                wheelDataSlot = (WheelSpecifications)args;
                message = string.Format("Do you really want to buy wheels for {0}?!", wheelDataSlot.price);
                popUpMessageText.text = message;
            }
        }

        #endregion
    }
}
