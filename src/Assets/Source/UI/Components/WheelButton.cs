using Assets.Source.Audio.Components;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// One wheel set's button. A click reports the wheel set index.
    /// </summary>
    public class WheelButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Raised with wheelIndex boxed as a byte.
        /// </summary>
        public static event onPanel onWheelSelect;

        public byte wheelIndex;

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioObject.instance.playClickSound();

            if (onWheelSelect != null)
            {
                onWheelSelect(wheelIndex);
            }
            else
                Debug.LogWarning("No listeners found for event 'onWheelSelect'");
        }
    }
}
