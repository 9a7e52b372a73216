using Assets.Source.Audio.Components;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    /// <summary>
    /// One paint slot's button: tinted with the paint, a lock icon while the paint is locked. A
    /// click reports the slot index.
    /// </summary>
    public class PaintButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Raised with the slot index boxed as a byte.
        /// </summary>
        public static event onPanel onPaintSelect;

        public GameObject lockImage;
        public Image paintImage;

        private byte paintIndex;

        /// <summary>
        /// Keeps the index of the paint slot the button stands for.
        /// </summary>
        public void initializeButton(byte index)
        {
            paintIndex = index;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioObject.instance.playClickSound();

            if (onPaintSelect != null)
            {
                onPaintSelect(paintIndex);
            }
            else
                Debug.LogWarning("No listeners found for event 'onPaintSelect'");
        }
    }
}
