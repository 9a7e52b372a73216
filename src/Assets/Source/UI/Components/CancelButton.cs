using Assets.Source.Audio.Components;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// The add-cash pop-up's cancel: reports it and closes the pop-up.
    /// </summary>
    public class CancelButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Raised with a null argument.
        /// </summary>
        public static event onPanel onCancelClose;

        public GameObject popUpPanel;

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioObject.instance.playClickSound();

            if (onCancelClose != null)
            {
                onCancelClose(null);
            }
            else
                Debug.LogWarning("No listeners found for event 'onCancelClose'");

            Destroy(popUpPanel);
        }
    }
}
