using UnityEngine;

namespace Assets.Source.UI.Base
{
    /// <summary>
    /// The argument is whatever the panel reports, e.g. its panelType or null.
    /// </summary>
    public delegate void onPanel(object val);

    /// <summary>
    /// Raised by the garage's purchase flow; the argument is the item or the price involved.
    /// </summary>
    public delegate void onPurchase(object val);

    /// <summary>
    /// Base of the UI panels. Every hook is empty, so a panel overrides only what it uses.
    /// </summary>
    public class BasePanel : MonoBehaviour
    {
        #region Inspector variables

        /// <summary>The panel's root object.</summary>
        public GameObject panel;
        /// <summary>Prefab of the buttons the panel spawns, one a slot.</summary>
        public GameObject slotButton;
        /// <summary>Names the panel in its reports.</summary>
        public string panelType;

        #endregion Inspector variables

        #region Virtual methods

        public virtual void initializePanel()
        {
        }

        public virtual void spawnSlotButtons()
        {
        }

        public virtual void reportActive(object val)
        {
        }

        #endregion Virtual methods
    }
}
