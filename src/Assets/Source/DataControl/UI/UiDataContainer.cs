using Assets.Source.DataControl.Base;
using UnityEngine;

namespace Assets.Source.DataControl.UI
{
    /// <summary>
    /// Asset holding the UI prefabs the garage spawns; the static instance is set only when
    /// initializeContainer runs.
    /// </summary>
    public class UiDataContainer : BaseDataContainer
    {
        #region Inspector Fields
        public static UiDataContainer instance;

        /// <summary>One of these a paint slot in the paint panel.</summary>
        [Header("Prefabs")]
        public GameObject paintSlotButton;
        /// <summary>The "not enough cash" prompt.</summary>
        public GameObject popUpAddCashPanel;
        #endregion

        public override void initializeContainer()
        {
            instance = this;
        }
    }
}
