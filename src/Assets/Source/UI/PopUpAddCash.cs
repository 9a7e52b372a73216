/*
 * Pop-up that tells the player how many more coins an item needs.
 */
using Assets.Source.DataControl.Profile;
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Source.UI.Base;
using Assets.Source.Utilities;

namespace Assets.Source.UI
{
    public class PopUpAddCash : BasePanel
    {
        #region Inspector Var
        public Button confirmButton;
        public Text popUpMessageText;
        #endregion
        #region Private Vars
        private int moneyToAdd;
        private int itemPrice;
        private int moneyPresent;
        private string message = string.Empty;
        #endregion

        /// <summary>
        /// The argument is the item price, and the shortfall is price minus current cash, e.g.
        /// price 500 with 320 cash shows 180 coins needed. The text is rebuilt on every call.
        /// </summary>
        public void setPanelData(object args)
        {
            moneyPresent = ProfileDataContainer.instance.getUserCash();
            itemPrice = Convert.ToInt32(args);
            moneyToAdd = itemPrice - moneyPresent;
            message = string.Format("You need <size=40><color=yellow>{0} coins</color></size> more to buy this.\nWould you like to buy more coins?", moneyToAdd);
            popUpMessageText.text = message;
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
            }
        }
    }
}
