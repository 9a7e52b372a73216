using UnityEngine;
using Assets.Source.UI.Base;

namespace Assets.Source.UI
{
    /// <summary>
    /// Garage panel holding a button a wheel set. Like the paint panel, it reports each time it is
    /// enabled, so the garage restores the stored selections.
    /// </summary>
    public class WheelsPanel : BasePanel
    {
        #region Static event vars

        /// <summary>
        /// Raised with a null argument each time the panel is enabled.
        /// </summary>
        public static event onPanel onEnable;

        #endregion Static event vars

        #region Unity methods

        public void OnEnable()
        {
            reportPanelEnable();
        }

        #endregion Unity methods

        #region Observer patterns

        private void reportPanelEnable()
        {
            if (onEnable != null)
            {
                onEnable(null);
            }
            else
                Debug.LogWarning("No listeners found for event 'onEnable'");
        }

        #endregion Observer patterns
    }
}
