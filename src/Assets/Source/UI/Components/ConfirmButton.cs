using Assets.Source.Audio.Components;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// The add-cash pop-up's confirm: reports the confirmation and closes the pop-up.
    /// </summary>
    public class ConfirmButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Raised with a null argument.
        /// </summary>
        public static event onPanel onConfirmAddCash;

        public GameObject popUpPanel;

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioObject.instance.playClickSound();

            if (onConfirmAddCash != null)
            {
                onConfirmAddCash(null);
            }
            else
                Debug.LogWarning("No listeners found for event 'onConfirmAddCash'");

            Destroy(popUpPanel);
        }
    }
}
